using System;
using FendeNor.MatchEngine.Amy.GameHandlers;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The relive offer: OK buys the relive (reported as none), share and video relive by their
    /// type, the back button goes to the shop.
    /// </summary>
    public class OutOfTimeDialogScript : DialogScript
    {
        public Button ShareButton;
        public Button VideoButton;
        public Button BackButton;

        public void ArrangePopup(Camera camera, Action onButtonClicked, Action<enumReliveType> onRelive, Action onCancelClicked)
        {
            ArrangeButtons(camera, onButtonClicked, onCancelClicked);
            ShareButton.onClick.AddListener(() => Close(() => onRelive(enumReliveType.shareType)));
            VideoButton.onClick.AddListener(() => Close(() => onRelive(enumReliveType.videoType)));
            BackButton.onClick.AddListener(Back);
        }
    }
}
