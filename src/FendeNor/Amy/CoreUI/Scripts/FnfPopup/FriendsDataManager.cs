/*
 * Sends friend requests to the game server and reads back the friends who play, as coroutines the
 * caller runs. Each call hands a command to BackendCaller.DoCallAsync, then yields one frame at a
 * time until its callback sets a local flag, so the coroutine ends only after the answer arrives.
 * Sending and asking for lives share SendRequest, which takes up to BatchSize Facebook ids
 * starting at the given index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;

namespace FendeNor.Amy.CoreUI.Scripts.FnfPopup
{
    /// <summary>
    /// The friends' requests through the game server: lives sent and asked for, a batch of 50
    /// friends from an index at a time, and the friends who play the game.
    /// </summary>
    public class FriendsDataManager
    {
        /// <summary>
        /// The most friends one request carries, counted from the index given.
        /// </summary>
        public const int BatchSize = 50;
        public static readonly FriendsDataManager Instance = new FriendsDataManager();

        public IEnumerator SendLivesToFriends(FriendData[] friendList, int index, Action onSent, Action onFailed)
        {
            // Starts as ERROR, so only a SUCCESS reported by the callback calls onSent. Any other
            // result calls onFailed.
            var result = BackendCallResult.ERROR;
            yield return SendRequest(friendList, index, HelpType.SendLife, (callResult, replies) => result = callResult);
            if (result == BackendCallResult.SUCCESS)
            {
                onSent();
            }
            else
            {
                onFailed();
            }
        }

        /// <summary>
        /// Returns SendRequest's enumerator directly, so onAnswered gets the raw result and
        /// replies. Nothing is sent until the caller iterates the enumerator.
        /// </summary>
        public IEnumerator AskLivesFromFriends(FriendData[] friendList, int index, Action<BackendCallResult, CommandReplies> onAnswered)
        {
            return SendRequest(friendList, index, HelpType.AskLife, onAnswered);
        }

        /// <summary>
        /// Asks the server for the friends who play; onFriends gets whether it answered, and the
        /// friends it knows of.
        /// </summary>
        public IEnumerator GetGameFriends(Action<bool, List<GameFriend>> onFriends)
        {
            var answered = false;
            var success = false;
            BackendCaller.DoCallAsync(new GameFriendsCommand(), (callResult, replies) =>
            {
                // Replies are consumed only on success. The friend list is read from
                // GameFriendsHelper afterwards either way, so a failed call still reports whatever
                // friends the helper already held.
                success = callResult == BackendCallResult.SUCCESS;
                if (success)
                {
                    replies.ConsumeReplies();
                }
                answered = true;
            });
            while (!answered)
            {
                yield return null;
            }
            onFriends(success, new List<GameFriend>(GameFriendsHelper.GetFriendsByFacebookId().Values));
        }

        private static IEnumerator SendRequest(FriendData[] friendList, int index, HelpType type, Action<BackendCallResult, CommandReplies> onAnswered)
        {
            var to = new HashSet<string>();
            // Takes entries from index up to index + 49, stopping at the list's end. With 120
            // friends and index 100 it sends 20, and the set drops repeated ids.
            for (var i = index; i < friendList.Length && i < index + BatchSize; i++)
            {
                to.Add(friendList[i].data.FacebookId);
            }
            var answered = false;
            BackendCaller.DoCallAsync(new FBRequestSendCommand(to, Command.getRequestKey(), type, new HashSet<string>()), (callResult, replies) =>
            {
                // The flag is set before onAnswered runs, so the wait below ends on the frame
                // after the answer.
                answered = true;
                onAnswered(callResult, replies);
            });
            while (!answered)
            {
                yield return null;
            }
        }
    }
}
