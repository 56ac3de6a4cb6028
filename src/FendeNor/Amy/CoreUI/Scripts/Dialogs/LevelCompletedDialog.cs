/*
 * Adds a goal button to the usual OK and cancel pair. Tapping it closes the dialog through Close,
 * which is handed goalButtonClicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class LevelCompletedDialog : DialogScript
    {
        public Button GoalButton;

        public void ArrangePopup(Camera camera, Action onButtonClicked, Action goalButtonClicked, Action onCancelClicked)
        {
            ArrangeButtons(camera, onButtonClicked, onCancelClicked);
            GoalButton.onClick.AddListener(() => Close(goalButtonClicked));
        }
    }
}
