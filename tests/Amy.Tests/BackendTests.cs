/*
 * xUnit tests of backend commands. All tests share one BackendServer through the class fixture.
 * Most tests write the replies with Serve, send a command with BackendServer.Call, run
 * ConsumeReplies, and then check the helpers and DataService or the request line the server
 * logged. The parser test uses no server at all. The constructor runs before each test and resets
 * shared state, because Host, DataService and the environment variable outlive any single test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.MatchEngine.Libs.DataStore;
using net.fendenor.peakab;
using UnityEngine;
using Xunit;

namespace Amy.Tests
{
    public class BackendTests : IClassFixture<BackendServer>
    {
        readonly BackendServer server;

        public BackendTests(BackendServer server)
        {
            Host.Reset();
            DataService.Instance.RemoveAllData();
            this.server = server;
            // Restored on every test because NoServerReportsNoInternetAndConsumesNothing points
            // the variable at a port with no listener, and environment variables are process-wide.
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", server.Url);
        }

        [Fact]
        public void BalanceComesFromServerAndFailedReplyKeepsIt()
        {
            server.Serve("{'hc_balance': {'error': 0, 'result': 250}}");
            var (result, replies) = BackendServer.Call(new GetBalanceCommand());
            Assert.Equal(BackendCallResult.SUCCESS, result);
            replies.ConsumeReplies();
            Assert.Equal(250, BalanceHelper.GetBalance());

            // The call result reports whether the exchange happened, and the reply's Success
            // reports the server's error code. Here the result stays SUCCESS, the reply fails with
            // error 3, and the 999 is not applied, so the balance stays 250.
            server.Serve("{'hc_balance': {'error': 3, 'result': 999}}");
            (result, replies) = BackendServer.Call(new GetBalanceCommand());
            Assert.Equal(BackendCallResult.SUCCESS, result);
            replies.ConsumeReplies();
            Assert.False(replies._replies[0].Success);
            Assert.Equal(250, BalanceHelper.GetBalance());

            // Saved with its type: a fresh store reads the number back from PlayerPrefs.
            var reloaded = new DataService();
            reloaded.Load();
            Assert.Equal(250, reloaded.GetValue(DataStoreKey.Balance));
        }

        [Fact]
        public void FriendRequestSendsRecipientsTypeIdAndDeleteOnlyWhenThereIsSomeone()
        {
            server.Serve("{'request_send': {'error': 0}}");
            // The arguments are the recipients, the request id, the help type, and the ids to
            // delete. With an empty delete set, the request line has no delete_to key.
            var command = new FBRequestSendCommand(new HashSet<string> { "a", "b" }, "req1", HelpType.SendLife, new HashSet<string>());
            BackendServer.Call(command);
            // The lookup uses the command's name and requestKey, so this finds the line for this
            // command even though lines from earlier calls remain in the list.
            var request = server.Request(command);
            Assert.Contains("\"to\":[\"a\",\"b\"]", request);
            Assert.Contains("\"type\":\"send_life\"", request);
            Assert.Contains("\"request_id\":\"req1\"", request);
            Assert.DoesNotContain("delete_to", request);

            command = new FBRequestSendCommand(new HashSet<string> { "a" }, "req2", HelpType.AskLife, new HashSet<string> { "c" });
            BackendServer.Call(command);
            request = server.Request(command);
            Assert.Contains("\"delete_to\":[\"c\"]", request);
            Assert.Contains("\"type\":\"ask_life\"", request);
        }

        [Fact]
        public void GameSyncSendsTableAndKeepsKnownFriendsScoresForTheLevel()
        {
            // Anna, facebook id 1001, is the only known friend. The reply also scores id 77, which
            // matches no friend and does not appear in the cells below.
            GameFriendsHelper.SetFriends(new List<GameFriend> { new GameFriend { Name = "Anna", FacebookId = "1001", CustomImageUrl = "pic", Level = 9 } });
            server.Serve("{'sync_game': {'error': 0, 'data': [{'friendid': '1001', 'score': 5400}, {'friendid': '77', 'score': 1}]}}");
            // The nested table is sent as the request's info object. Its level_id of 7 becomes the
            // level whose friend cells get the score 5400.
            var table = new Hashtable { { "gates", new Hashtable { { "level_id", 7 } } } };
            var command = new SyncGameCommand(table, true);
            var (result, replies) = BackendServer.Call(command);
            replies.ConsumeReplies();

            var request = server.Request(command);
            Assert.Contains("\"info\":{\"gates\":{\"level_id\":7}}", request);
            Assert.Contains("\"request_key\":\"" + command.requestKey + "\"", request);
            Assert.True(replies._replies[0].Success);
            var cells = GameFriendsHelper.GetFriendsCellDataByLevel(7);
            Assert.Equal(("Anna", "1001", 5400, "pic"), (cells.Single().Name, cells[0].FacebookId, cells[0].Score, cells[0].PictureUrl));

            // No valid level: the reply succeeds and nothing is synced.
            var noLevel = new SyncGameCommand(new Hashtable { { "gates", new Hashtable { { "level_id", 5000 } } } }, true);
            Assert.Equal(0, noLevel.level);
            (result, replies) = BackendServer.Call(noLevel);
            replies.ConsumeReplies();
            Assert.True(replies._replies[0].Success);

            // A reply whose data is not a list fails the reply.
            server.Serve("{'sync_game': {'error': 0, 'data': 'broken'}}");
            (result, replies) = BackendServer.Call(new SyncGameCommand(table, true));
            replies.ConsumeReplies();
            // The exchange still succeeds; only the reply, whose data is the string broken, fails.
            Assert.Equal(BackendCallResult.SUCCESS, result);
            Assert.False(replies._replies[0].Success);
        }

        [Fact]
        public void FriendsAndLeaderboardFillTheirHelpers()
        {
            // One data file answers both commands, keyed by command name. This verbatim string
            // spans several lines, and Serve converts its quotes.
            server.Serve(@"{'game_friends': {'error': 0, 'result': [
                {'facebook_id': '1', 'name': 'Anna', 'image_url': 'a.png', 'level': 3},
                {'facebook_id': '2', 'name': 'Ben', 'image_url': '', 'level': 3},
                {'facebook_id': '3', 'name': 'Cleo', 'image_url': '', 'level': 12}]},
              'global_leaderboard': {'error': 0, 'result': [{'facebook_id': '3', 'name': 'Cleo', 'score': 71000, 'image_url': ''}]}}");
            BackendServer.Call(new GameFriendsCommand()).Item2.ConsumeReplies();
            BackendServer.Call(new GlobalLeaderBoardCommand()).Item2.ConsumeReplies();

            var friends = GameFriendsHelper.GetFriends();
            // Friends are grouped by level in reply order: Anna and Ben at level 3, Cleo at level
            // 12.
            Assert.Equal(new[] { "Anna", "Ben" }, friends[3].Select(f => f.Name));
            Assert.Equal("Cleo", friends[12].Single().Name);
            Assert.Equal("a.png", GameFriendsHelper.GetFriendsByFacebookId()["1"].CustomImageUrl);
            var board = GlobalLeadboardHelper.GetGlobalLeaderboard();
            Assert.Equal(("Cleo", 71000), (board.Single().Name, board[0].Score));
        }

        [Fact]
        public void ParserBuildsDefinitionsAndDropsUnknownConditions()
        {
            // Parsing needs no server; the parser only takes a GameObject.
            var parser = new PeakABParser(new GameObject("bridge"));
            var definitions = parser.parse(@"{""result"": [{""conditions"": [
                {""condition_name"": ""level"", ""condition_value"": ""< 5""},
                {""condition_name"": ""country"", ""condition_value"": ""TR""}],
                ""variant"": {""variant_id"": ""B""}}, {}]}");

            // The empty second object still yields a definition, which brings the count to two.
            // The country condition is dropped, so the first definition keeps only the level
            // condition.
            Assert.Equal(2, definitions.Count);
            var condition = definitions[0].Conditions.Single();
            // After RemoveAllData no MaxMapLevel is stored, so the condition "< 5" holds. Setting
            // the level to 5 makes it false, since 5 < 5 is false.
            Assert.True(condition.IsConditionMet());
            DataService.Instance.SetValue(DataStoreKey.MaxMapLevel, 5);
            Assert.False(condition.IsConditionMet());
            var fetched = false;
            // The callback runs before FetchResources returns, so fetched is already true on the
            // next line.
            definitions[0].Variant.FetchResources(() => fetched = true);
            Assert.True(fetched);
            // Performing the action stores the variant_id, B, under ABGroupId.
            definitions[0].Variant.PerformAction();
            Assert.Equal("B", DataService.Instance.GetValue(DataStoreKey.ABGroupId));
            Assert.Null(definitions[1].Conditions);
            Assert.Null(definitions[1].Variant);

            // A reply with no result key parses to null rather than to an empty list.
            Assert.Null(parser.parse("{\"error\": 1}"));
        }

        [Fact]
        public void NoServerReportsNoInternetAndConsumesNothing()
        {
            // The balance is set before the call, to show that a failed exchange leaves it at 40.
            BalanceHelper.SetBalance(40, true);
            // FreePort releases its port before returning, so nothing listens at this URL.
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", "http://127.0.0.1:" + BackendServer.FreePort() + "/");
            var (result, replies) = BackendServer.Call(new GetBalanceCommand());
            Assert.Equal(BackendCallResult.NO_INTERNET, result);
            Assert.Null(replies);
            Assert.Equal(40, BalanceHelper.GetBalance());
        }
    }
}
