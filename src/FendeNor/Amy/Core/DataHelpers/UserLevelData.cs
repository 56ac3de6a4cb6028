/*
 * Per-level record that UserLevelDataHelper.GetDataOfLevel returns; the default has zero stars.
 */
using System;

namespace FendeNor.Amy.Core.DataHelpers
{
    [Serializable]
    public struct UserLevelData
    {
        public int StarsWon;
    }
}
