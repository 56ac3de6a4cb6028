using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The competition. Its game count button asks for more games; while disabled it takes no taps.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class CompetitionDialog : FullScreenDialogScript
    {
        public Button GameCountButton;

        public void ArrangePopup(Camera camera, Action onCancelClicked, Action onGameCountClicked, Action onArranged)
        {
            Arrange(camera, onCancelClicked);
            GameCountButton.onClick.AddListener(() => onGameCountClicked());
            onArranged();
        }

        public void DialogEnable()
        {
            GetComponent<CanvasGroup>().interactable = true;
        }

        public void DialogDisable()
        {
            GetComponent<CanvasGroup>().interactable = false;
        }
    }
}
