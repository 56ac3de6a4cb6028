/*
 * Lists the leaderboard entries it is given as numbered lines of name and score, then binds the OK
 * and cancel actions.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The global ranking, one player and score a line in the leaderboard's order.
    /// </summary>
    public class WeiboStarDialogScript : DialogScript
    {
        public Text RankingText;

        public void ArrangePopup(LeaderboardBoardData[] datas, Camera camera, Action ButtonClicked, Action onCancelClicked, int requiredAmount)
        {
            var lines = new List<string>();
            for (var i = 0; i < datas.Length; i++)
            {
                // The integer addition runs before the string joins, so the third entry, named A
                // with score 90, becomes "3. A 90". An empty array leaves the text empty.
                lines.Add(i + 1 + ". " + datas[i].Name + " " + datas[i].Score);
            }
            RankingText.text = string.Join("\n", lines);
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }
    }
}
