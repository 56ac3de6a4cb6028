namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects
{
    /// <summary>
    /// A friend who plays the game, with the highest level they reached.
    /// </summary>
    public class GameFriend
    {
        public string Name;
        public string FacebookId;
        public string CustomImageUrl;
        public int Level;
    }
}
