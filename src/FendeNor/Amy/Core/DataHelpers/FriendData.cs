using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;

namespace FendeNor.Amy.Core.DataHelpers
{
    /// <summary>
    /// A friend as the friend dialogs list it.
    /// </summary>
    public class FriendData
    {
        public GameFriend data;

        public FriendData(GameFriend data)
        {
            this.data = data;
        }
    }
}
