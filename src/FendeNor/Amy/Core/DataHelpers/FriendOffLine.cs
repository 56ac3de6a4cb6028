/*
 * Serializable per-friend record: an Id and two DateTime stamps for add-friend and ask-for-heart
 * sends.
 */
using System;

namespace FendeNor.Amy.Core.DataHelpers
{
    [Serializable]
    public struct FriendOffLine
    {
        public string Id;

        public DateTime SendAddFriendTime;
        public DateTime AskForHeartTime;
    }
}
