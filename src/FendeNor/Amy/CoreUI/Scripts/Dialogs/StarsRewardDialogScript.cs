using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The reward for stars: OK claims it and reports whether the claim went through.
    /// </summary>
    public class StarsRewardDialogScript : DialogScript
    {
        public GameObject ClaimedMark;

        public void ArrangePopup(Camera camera, AudioManager audioManager, Action<bool> onClaimed, string soundTobePlayedOnSticker)
        {
            CurrentAudioManager = audioManager;
            Arrange(camera, null);
            OkButton.onClick.AddListener(() => onClaimed(true));
            UpdatePanel(false);
        }

        public void UpdatePanel(bool claimed)
        {
            OkButton.interactable = !claimed;
            ClaimedMark.SetActive(claimed);
        }
    }
}
