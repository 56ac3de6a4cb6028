/*
 * Serializable record of one booster's expiry time, stored as text rather than as a DateTime.
 */
using System;

namespace FendeNor.Amy.Core.BoosterOperations
{
    [Serializable]
    public struct BoosterTimeItem
    {
        public string expiredTime;
    }
}
