/*
 * Posts each command's JSON params to the backend and reports back from a coroutine, so the
 * callback runs on the Unity main thread. DoCallAsync sets the loader flag and starts Call on the
 * Runner object. Call waits out the delay, sends the request on a worker task and checks it each
 * frame. It then sorts the outcome into SUCCESS, TIMEOUT, NO_INTERNET or ERROR and wraps the
 * parsed answer in CommandReplies.
 */
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FendeNor.MatchEngine.Libs.SimpleJSON;
using FendeNor.Utils;
using UnityEngine;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    /// <summary>
    /// Posts commands to the game server named by the AMY_BACKEND_URL setting and calls back on the
    /// main thread, from a coroutine, with the outcome and the replies.
    /// </summary>
    public static class BackendCaller
    {
        /// <summary>
        /// The client never times out on its own, so the cancellation token of each call sets the
        /// limit.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public static bool LoaderShown;

        private static string BackendUrl
        {
            // The setting is read on every call. The fallback ends with a slash, so the command
            // name becomes the path.
            get { return Environment.GetEnvironmentVariable("AMY_BACKEND_URL") ?? "http://localhost:8642/"; }
        }

        internal static MonoBehaviour Runner
        {
            get
            {
                // Reuses the scene object named BackendCaller when there is one, and otherwise
                // creates it with the behaviour that hosts the coroutines.
                var go = GameObject.Find("BackendCaller");
                return go != null ? go.GetComponent<BackendCallerBehaviour>() : new GameObject("BackendCaller").AddComponent<BackendCallerBehaviour>();
            }
        }

        /// <summary>
        /// Sends the command after delay seconds. showLoader shows the loading indicator for the
        /// call; keepLoader leaves it up afterwards, for the caller to close with HideLoader.
        /// </summary>
        public static void DoCallAsync(Command command, Action<BackendCallResult, CommandReplies> callback,
            float delay = 0, bool showLoader = false, bool keepLoader = false, int timeout = 10)
        {
            if (showLoader)
            {
                LoaderShown = true;
            }
            // For example, showLoader true with keepLoader false clears the flag when the answer
            // comes; keepLoader true leaves it up.
            Runner.StartCoroutine(Call(command, callback, delay, showLoader && !keepLoader, timeout));
        }

        public static void HideLoader()
        {
            LoaderShown = false;
        }

        private static IEnumerator Call(Command command, Action<BackendCallResult, CommandReplies> callback,
            float delay, bool hideLoader, int timeout)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            var url = BackendUrl + command.name + "?request_key=" + Uri.EscapeDataString(command.requestKey);
            var body = new StringContent(command.GetParamsString(), Encoding.UTF8, "application/json");
            // The token is made after the delay, so the timeout counts only the request, both the
            // post and the reading of the body.
            var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(timeout));
            var task = Task.Run(async () =>
            {
                var response = await Client.PostAsync(url, body, cancel.Token);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync(cancel.Token) : null;
            });
            // Checking once a frame keeps the main thread free and brings the result back onto it.
            while (!task.IsCompleted)
            {
                yield return null;
            }
            if (hideLoader)
            {
                HideLoader();
            }

            // ERROR remains for a non-success status, for other failures, and for an answer that
            // cannot be parsed; replies are then null.
            var result = BackendCallResult.ERROR;
            CommandReplies replies = null;
            // A canceled task, or one that failed with TaskCanceledException, means the time ran
            // out.
            if (task.IsCanceled || task.Exception != null && task.Exception.InnerException is TaskCanceledException)
            {
                result = BackendCallResult.TIMEOUT;
            }
            else if (task.Exception != null && task.Exception.InnerException is HttpRequestException)
            {
                result = BackendCallResult.NO_INTERNET;
            }
            else if (task.Exception == null && task.Result != null)
            {
                try
                {
                    replies = new CommandReplies();
                    replies._replies.Add(new CommandReply(command, JSON.Parse(task.Result)));
                    result = BackendCallResult.SUCCESS;
                }
                catch (Exception e)
                {
                    replies = null;
                    LogManager.Error(LogTags.BACKEND, "BackendCaller > unreadable answer to {0}: {1}", command.name, e.Message);
                }
            }
            LogManager.Debug(LogTags.BACKEND, "BackendCaller > {0}: {1}", command.name, result);
            callback(result, replies);
        }
    }

    /// <summary>
    /// Empty behaviour that only gives the static caller an object to run coroutines on.
    /// </summary>
    public class BackendCallerBehaviour : MonoBehaviour
    {
    }
}
