using System;
using System.Collections.Generic;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.BoosterOperations;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The level's card before it starts: its number, the stars won, the friends' scores. OK starts
    /// the level; closing runs the cancel events.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class PrelevelDialogScript : DialogScript
    {
        public GameObject TopSection;
        public GameObject Bottom;
        public GameObject LandscapeHighScores;
        public Canvas PreLevelCanvas;
        public Text LevelText;
        public GameObject[] Stars = new GameObject[3];
        public HighScorePanel HighScorePanel;
        public FacebookConnectHelper FacebookConnectHelper;
        public List<BoosterType> SelectedInGameBoosters;

        public void ArrangePopup(Level level, int starsWon, int levelNo, Action actionToPerformOnOk, Action actionOnClose, Camera camera, List<BoosterType> selectedInGameBoosters)
        {
            LevelText.text = levelNo.ToString();
            for (var i = 0; i < Stars.Length; i++)
            {
                Stars[i].SetActive(i < starsWon);
            }
            HighScorePanel.ShowScores(levelNo);
            SelectedInGameBoosters = selectedInGameBoosters;
            PreLevelCanvas.worldCamera = camera;
            // actionOnClose comes back through the cancel events, where the manager puts it.
            ArrangeButtons(camera, actionToPerformOnOk, null);
        }
    }
}
