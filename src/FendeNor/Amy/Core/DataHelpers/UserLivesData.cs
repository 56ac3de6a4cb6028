/*
 * Serializable lives state: an in-game flag, a life count and two DateTime timers.
 */
using System;

namespace FendeNor.Amy.Core.DataHelpers
{
    [Serializable]
    public struct UserLivesData
    {
        public bool InGame;
        public int NumberOfLives;
        public DateTime Timer;
        public DateTime ConnetTimer;
    }
}
