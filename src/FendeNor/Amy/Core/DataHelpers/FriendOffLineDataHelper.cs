/*
 * Records, per friend id in the data service, when the player last asked that friend for a heart,
 * saving the dictionary after each change.
 */
using System;
using System.Collections.Generic;
using FendeNor.MatchEngine.Libs.DataStore;

namespace FendeNor.Amy.Core.DataHelpers
{
    public static class FriendOffLineDataHelper
    {
        /// <summary>
        /// Notes that the player asked this friend for a heart now.
        /// </summary>
        public static void SetAskforHeartById(string id)
        {
            // A missing value, or one of another type, starts a new empty dictionary that replaces
            // it when saved.
            var friends = DataService.Instance.GetValue(DataStoreKey.OffLineFriendData) as Dictionary<string, FriendOffLine>
                ?? new Dictionary<string, FriendOffLine>();
            FriendOffLine friend;
            // An id not yet stored gets an entry carrying that id. A stored entry keeps its other
            // fields, and only its ask time changes.
            if (!friends.TryGetValue(id, out friend))
            {
                friend.Id = id;
            }
            // DateTime.Now gives local time, not UTC.
            friend.AskForHeartTime = DateTime.Now;
            friends[id] = friend;
            DataService.Instance.SetValue(DataStoreKey.OffLineFriendData, friends);
            DataService.Instance.Save();
        }
    }
}
