using FendeNor.MatchEngine.Libs.DataStore;

namespace FendeNor.Amy.Core.DataHelpers
{
    public static class BalanceHelper
    {
        public static int GetBalance()
        {
            var balance = DataService.Instance.GetValue(DataStoreKey.Balance);
            return balance == null ? 0 : (int)balance;
        }

        /// <summary>
        /// Replaces the player's balance; save writes it to storage at once.
        /// </summary>
        public static void SetBalance(int amount, bool save)
        {
            DataService.Instance.SetValue(DataStoreKey.Balance, amount);
            if (save)
            {
                DataService.Instance.Save();
            }
        }
    }
}
