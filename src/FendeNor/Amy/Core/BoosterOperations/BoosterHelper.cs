/*
 * Adds to the player's booster count and saves the updated dictionary to the data service at once.
 */
using System.Collections.Generic;
using FendeNor.MatchEngine.Libs.DataStore;

namespace FendeNor.Amy.Core.BoosterOperations
{
    /// <summary>
    /// The boosters the player holds, by type, kept under DataStoreKey.Boosters.
    /// </summary>
    public static class BoosterHelper
    {
        public static void AddBoosters(BoosterType boosterType, int count)
        {
            // A missing value, or one of another type, is replaced by a new empty dictionary on
            // the set below.
            var boosters = DataService.Instance.GetValue(DataStoreKey.Boosters) as Dictionary<BoosterType, int>
                ?? new Dictionary<BoosterType, int>();
            int held;
            // An absent type reads as 0. Holding 2 and adding 3 stores 5, and a negative count
            // lowers the total with no floor.
            boosters.TryGetValue(boosterType, out held);
            boosters[boosterType] = held + count;
            DataService.Instance.SetValue(DataStoreKey.Boosters, boosters);
            DataService.Instance.Save();
        }
    }
}
