/*
 * Builds a "sync_game" request from a game-state hashtable and handles its reply. The constructor
 * reads the current level from the table, wraps the whole table with a new request key, and
 * JSON-encodes it into paramsString. If the reply has no error and friend syncing was asked for on
 * a level above zero, the reply data is read as friend scores, matched to known friends by
 * Facebook id, and stored for that level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts;
using UnityEngine;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public class SyncGameCommand : Command
    {
        public int level = 0;//当前关卡
        public bool isSyncFriend = false;//是否同步好友

        public SyncGameCommand(Hashtable table, bool issyncfriend = false)
            : base("sync_game")
        {
            this.isSyncFriend=issyncfriend;

            // A missing "gates" entry, a wrong type or an unconvertible "level_id" gives level 0,
            // which turns off friend syncing.
            try
            {
                Hashtable ht = (Hashtable)table["gates"];
                level = Convert.ToInt32(ht["level_id"]);
            }
            catch
            {
                level = 0;
            }

            // Levels above Constants.MaxLevel are handled like unreadable ones, so MaxLevel + 1
            // becomes 0.
            if (level > Constants.MaxLevel)
            {
                level = 0;
            }

            
            Hashtable toDic = new Hashtable();
            toDic["info"] = table;
            // The same key goes into the request body and the requestKey field.
            string key = Command.getRequestKey();
            toDic["request_key"] = key;
            this.requestKey = key;

            try
            {
                paramsString = MiniJSON.jsonEncode(toDic);

            }
            catch (Exception)
            {
                paramsString = string.Empty;
            }


        }

        public override void ProcessReply(CommandReply reply)
        {




            if (reply.error == 0)
            {
                reply.Success = true;

                if (isSyncFriend && level>0)
                {
                    try {
                        List<FriendCellData> items = new List<FriendCellData>();
                        ArrayList array = MiniJSON.jsonDecode(reply.Data.ToString()) as ArrayList;
                        for (int i = 0; i < array.Count; i++)
                        {

                            Hashtable ht = array[i] as Hashtable;
                            string facebookId = ht["friendid"].ToString();



                            int score = Convert.ToInt32(ht["score"]);

                            GameFriend friend = null;
                            GameFriendsHelper.GetFriendsByFacebookId().TryGetValue(facebookId, out friend);

                            // Entries with an unknown friendid are skipped, so items can be
                            // shorter than the reply array.
                            if (friend != null)
                            {
                                items.Add(new FriendCellData(friend.Name, facebookId, score, friend.CustomImageUrl));
                            }

                        
                        }

                        // This line runs only if every entry parsed, so an exception leaves the
                        // level's stored friend data unchanged.
                        GameFriendsHelper.SetFriendsCellDataByLevel(level,items);
                    }

                    catch(Exception e)
                    {
                        
                        reply.Success = false;
                        Debug.LogError(e.StackTrace);

                    }
                }


            }
            else
            {
                reply.Success = false;
            }
        }
    }
}
