namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects
{
    /// <summary>
    /// One friend's score on a level, as a score list shows it.
    /// </summary>
    public class FriendCellData
    {
        public string Name;
        public string FacebookId;
        public int Score;
        public string PictureUrl;

        public FriendCellData(string name, string facebookId, int score, string pictureUrl)
        {
            Name = name;
            FacebookId = facebookId;
            Score = score;
            PictureUrl = pictureUrl;
        }
    }
}
