using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The prelevel dialog's panel of the friends' scores for the level.
    /// </summary>
    public class HighScorePanel : MonoBehaviour
    {
        public Text[] ScoreTexts = new Text[3];
        public AudioManager CurrentAudioManager;

        public void ShowScores(int levelNo)
        {
            // A level with no scores from the server leaves the panel empty.
            var cells = GameFriendsHelper.GetFriendsCellDataByLevel(levelNo) ?? new List<FriendCellData>();
            for (var i = 0; i < ScoreTexts.Length; i++)
            {
                ScoreTexts[i].text = i < cells.Count ? cells[i].Name + " " + cells[i].Score : string.Empty;
            }
        }
    }
}
