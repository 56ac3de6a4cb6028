using System.Collections.Generic;
using FendeNor.MatchEngine.Libs.DataStore;

namespace FendeNor.Amy.Core.DataHelpers
{
    public static class UserLevelDataHelper
    {
        /// <summary>
        /// The highest level the player has reached on the map; a new player is on level 1.
        /// </summary>
        public static int GetMaxReachedCoreLevel()
        {
            var level = DataService.Instance.GetValue(DataStoreKey.MaxMapLevel);
            return level == null ? 1 : (int)level;
        }

        /// <summary>
        /// What the player won on the level; a level not played yet has no stars.
        /// </summary>
        public static UserLevelData GetDataOfLevel(int levelNo)
        {
            var levels = DataService.Instance.GetValue(DataStoreKey.UserLevelData) as Dictionary<int, UserLevelData>;
            UserLevelData data;
            return levels != null && levels.TryGetValue(levelNo, out data) ? data : new UserLevelData();
        }
    }
}
