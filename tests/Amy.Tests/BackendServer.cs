/*
 * Starts the backend as a child dotnet process and collects every line it prints, so tests can
 * later find the request lines it logged. The constructor writes an initial data file, starts the
 * process, and blocks until a printed line starts with "listening". Serve can then rewrite the
 * reply file at any time. Request and Requests search the collected lines under a lock, because
 * the output handler appends to them on another thread. Call needs no instance: it only sends a
 * command and steps Host frames until BackendCaller calls back. Dispose ends the process before
 * deleting the data file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FendeNor.Amy.Core.NetUtils.Backend;
using UnityEngine;

namespace Amy.Tests
{
    /// <summary>
    /// Runs the game server stand-in (stubs/Backend) in its own process on a free port, answering
    /// from a data file the test writes, and points AMY_BACKEND_URL at it.
    /// </summary>
    public sealed class BackendServer : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Holds every non-null output line, including the "listening" line, in the order it
        /// arrived.
        /// </summary>
        readonly List<string> requests = new List<string>();
        public readonly string DataFile = Path.GetTempFileName();
        public readonly string Url;

        public BackendServer()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            // Writes an empty JSON object over the empty file that GetTempFileName creates, so the
            // process finds parsable data from its first request.
            Serve("{}");
            var started = new ManualResetEventSlim();
            process = new Process
            {
                StartInfo = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Backend.dll")}\" {new Uri(Url).Port} \"{DataFile}\"")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                }
            };
            process.OutputDataReceived += (s, e) =>
            {
                // A null line signals that the output stream has closed.
                if (e.Data == null)
                    return;
                if (e.Data.StartsWith("listening"))
                    started.Set();
                lock (requests)
                    requests.Add(e.Data);
            };
            process.Start();
            process.BeginOutputReadLine();
            // Throws InvalidOperationException if no "listening" line appears within 20 seconds.
            Assert(started.Wait(TimeSpan.FromSeconds(20)), "the server stand-in did not start");
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", Url);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Serve(string json)
        {
            // Turns every single quote into a double quote, so tests can write JSON inside C#
            // strings; for example, {'error': 0} is saved as {"error": 0}. An apostrophe inside a
            // value is converted too.
            File.WriteAllText(DataFile, json.Replace('\'', '"'));
        }

        /// <summary>The line the server wrote for the command's request.</summary>
        public string Request(Command command)
        {
            // Polls up to 200 times, 10 ms apart (about two seconds), then returns null. The
            // trailing space in the prefix stops key 1 from matching a line for key 12.
            for (var i = 0; i < 200; i++)
            {
                lock (requests)
                {
                    var line = requests.FirstOrDefault(r => r.StartsWith("request " + command.name + " " + command.requestKey + " "));
                    if (line != null)
                        return line;
                }
                Thread.Sleep(10);
            }
            return null;
        }

        /// <summary>The lines the server wrote for the requests of the command named.</summary>
        public List<string> Requests(string name)
        {
            // Does not wait. It returns a new list of the matching lines already received.
            lock (requests)
                return requests.FindAll(r => r.StartsWith("request " + name + " "));
        }

        /// <summary>Sends the command through BackendCaller and runs frames until it calls back.</summary>
        public static (BackendCallResult, CommandReplies) Call(Command command)
        {
            var done = false;
            // This placeholder is returned only if done stays false, and in that case Assert
            // throws first.
            var outcome = (BackendCallResult.SUCCESS, (CommandReplies)null);
            BackendCaller.DoCallAsync(command, (result, replies) =>
            {
                outcome = (result, replies);
                done = true;
            });
            var watch = Stopwatch.StartNew();
            // Each pass advances Host by a thirtieth of a second and sleeps 2 ms. The loop stops
            // when the callback sets done or after 20 seconds of real time.
            while (!done && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Host.Step(1f / 30f);
                Thread.Sleep(2);
            }
            Assert(done, "no callback");
            return outcome;
        }

        static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }

        public void Dispose()
        {
            // Waits for the process to exit before deleting the file it reads.
            process.Kill();
            process.WaitForExit();
            File.Delete(DataFile);
        }
    }
}
