/*
 * Sends global_leaderboard and, on a successful reply, turns the result array into
 * LeaderboardBoardData rows. These go to GlobalLeadboardHelper, which replaces the board stored
 * before.
 */
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.MatchEngine.Libs.SimpleJSON;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    /// <summary>
    /// Asks the server for the global leaderboard.
    /// </summary>
    public class GlobalLeaderBoardCommand : Command
    {
        public GlobalLeaderBoardCommand() : base("global_leaderboard")
        {
        }

        public override void ProcessReply(CommandReply reply)
        {
            // A failed reply leaves the stored leaderboard as it was.
            if (!reply.Success)
            {
                return;
            }
            var leaderboard = new List<LeaderboardBoardData>();
            foreach (JSONNode item in reply.Result.AsArray)
            {
                // Each array item's name, facebook_id, score and image_url fields fill one row,
                // with image_url becoming PictureUrl.
                leaderboard.Add(new LeaderboardBoardData
                {
                    Name = item["name"],
                    FacebookId = item["facebook_id"],
                    Score = item["score"].AsInt,
                    PictureUrl = item["image_url"]
                });
            }
            GlobalLeadboardHelper.SetGlobalLeaderboard(leaderboard.ToArray());
        }
    }
}
