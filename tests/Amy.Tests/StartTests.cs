/*
 * Runs the whole of Program.Main against a local backend and checks its console output. The class
 * fixture shares one BackendServer across the class. The constructor points AMY_BACKEND_URL at
 * that server and serves it the contents of replies.json from the test assembly's folder.
 */
using System;
using System.IO;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.MatchEngine.Libs.DataStore;
using UnityEngine;
using Xunit;

namespace Amy.Tests
{
    public class StartTests : IClassFixture<BackendServer>
    {
        public StartTests(BackendServer server)
        {
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", server.Url);
            server.Serve(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies.json")));
        }

        [Fact]
        public void TheHostBringsUpTheMapAndLevelScenesWithNoError()
        {
            Host.Reset();
            DataService.Instance.RemoveAllData();
            GameFriendsHelper.SetFriends(null);
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main();
            }
            finally
            {
                // Restored in finally, so a Main that throws still leaves the console working for
                // later tests.
                Console.SetOut(console);
            }

            var log = output.ToString();
            Assert.Contains("Friends from the server: Anna on level 3", log);
            Assert.Contains("Map: friend 1003", log);
            Assert.Contains("Prelevel popup: level 14", log);
            Assert.Contains("Level 14 row 0: Cubes3", log);
            Assert.DoesNotContain("Error", log);
        }
    }
}
