/*
 * Callbacks for side panel actions: close the panel, with an optional onStart action; connect to
 * Facebook; and play a short sound effect.
 */
using System;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    public interface ISidePanelDelegate
    {
        void CloseSidePanel(Action onStart = null);
        void ConnectToFacebook();
        void PlaySoundEffect(ShortAudioEffectType Effect);
    }
}
