/*
 * Static store of the friends list and of the score rows for each level. GameFriendsCommand fills
 * the friends, and readers regroup them on each call, by level or by Facebook id.
 */
using System.Collections.Generic;

namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    /// <summary>
    /// The player's game friends as the server last sent them, and their scores per level.
    /// </summary>
    public static class GameFriendsHelper
    {
        /// <summary>
        /// Null until SetFriends runs; the list is kept as it was passed in.
        /// </summary>
        private static List<GameFriend> _friends;
        private static readonly Dictionary<int, List<FriendCellData>> CellDataByLevel = new Dictionary<int, List<FriendCellData>>();

        public static void SetFriends(List<GameFriend> friends)
        {
            _friends = friends;
        }

        /// <summary>
        /// The friends by the level they reached; null before the server sent any.
        /// </summary>
        public static Dictionary<int, List<GameFriend>> GetFriends()
        {
            if (_friends == null)
            {
                return null;
            }
            // Built anew on each call. For example, friends at levels 3, 3 and 5 give key 3 with
            // two friends and key 5 with one.
            var byLevel = new Dictionary<int, List<GameFriend>>();
            foreach (var friend in _friends)
            {
                if (!byLevel.ContainsKey(friend.Level))
                {
                    byLevel[friend.Level] = new List<GameFriend>();
                }
                byLevel[friend.Level].Add(friend);
            }
            return byLevel;
        }

        public static Dictionary<string, GameFriend> GetFriendsByFacebookId()
        {
            // Empty rather than null before any friends arrive; when an id repeats, the friend
            // that comes last wins.
            var byId = new Dictionary<string, GameFriend>();
            if (_friends != null)
            {
                foreach (var friend in _friends)
                {
                    byId[friend.FacebookId] = friend;
                }
            }
            return byId;
        }

        public static void SetFriendsCellDataByLevel(int level, List<FriendCellData> items)
        {
            CellDataByLevel[level] = items;
        }

        public static List<FriendCellData> GetFriendsCellDataByLevel(int level)
        {
            List<FriendCellData> items;
            // A level that was never set gives null.
            return CellDataByLevel.TryGetValue(level, out items) ? items : null;
        }
    }
}
