using System;
using FendeNor.Amy.Core.EventSystem;

namespace FendeNor.Amy.Core.DataHelpers
{
    /// <summary>
    /// The competition's gift packages. A win that the player has not been told of waits in
    /// HasWinnerData.
    /// </summary>
    public class GiftPackageData
    {
        public static readonly GiftPackageData Instance = new GiftPackageData();
        public bool HasWinnerData;
        public float WinnerNoticeSeconds = 3f;

        /// <summary>
        /// True when a win waits: its notice shows for WinnerNoticeSeconds, then afterNotice runs.
        /// </summary>
        public bool CheckWinnerData(Action afterNotice)
        {
            if (!HasWinnerData)
            {
                return false;
            }
            HasWinnerData = false;
            EventBus.Before(WinnerNoticeSeconds, afterNotice);
            return true;
        }
    }
}
