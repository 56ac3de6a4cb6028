namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    /// <summary>
    /// One player's place on the global leaderboard.
    /// </summary>
    public class LeaderboardBoardData
    {
        public string Name;
        public string FacebookId;
        public int Score;
        public string PictureUrl;
    }
}
