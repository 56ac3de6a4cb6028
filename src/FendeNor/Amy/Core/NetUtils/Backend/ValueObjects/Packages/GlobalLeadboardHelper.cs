namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    /// <summary>
    /// The global leaderboard as the server last sent it.
    /// </summary>
    public static class GlobalLeadboardHelper
    {
        private static LeaderboardBoardData[] _leaderboard = new LeaderboardBoardData[0];

        public static void SetGlobalLeaderboard(LeaderboardBoardData[] leaderboard)
        {
            _leaderboard = leaderboard;
        }

        public static LeaderboardBoardData[] GetGlobalLeaderboard()
        {
            return _leaderboard;
        }
    }
}
