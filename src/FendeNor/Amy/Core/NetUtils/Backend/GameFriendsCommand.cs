/*
 * Sends game_friends and, on a successful reply, turns the result array into GameFriend objects.
 * These go to GameFriendsHelper, which replaces the list stored before.
 */
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.MatchEngine.Libs.SimpleJSON;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    /// <summary>
    /// Asks the server for the player's game friends and the level each reached.
    /// </summary>
    public class GameFriendsCommand : Command
    {
        public GameFriendsCommand() : base("game_friends")
        {
        }

        public override void ProcessReply(CommandReply reply)
        {
            // A failed reply leaves the stored friends as they were.
            if (!reply.Success)
            {
                return;
            }
            var friends = new List<GameFriend>();
            foreach (JSONNode item in reply.Result.AsArray)
            {
                // Each array item's name, facebook_id, image_url and level fields fill one friend.
                friends.Add(new GameFriend
                {
                    Name = item["name"],
                    FacebookId = item["facebook_id"],
                    CustomImageUrl = item["image_url"],
                    Level = item["level"].AsInt
                });
            }
            GameFriendsHelper.SetFriends(friends);
        }
    }
}
