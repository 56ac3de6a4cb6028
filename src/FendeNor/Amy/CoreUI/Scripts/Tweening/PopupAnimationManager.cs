using System;

namespace FendeNor.Amy.CoreUI.Scripts.Tweening
{
    public class PopupAnimationManager
    {
        public static readonly PopupAnimationManager Instance = new PopupAnimationManager();

        /// <summary>
        /// Runs once, when the hider has faded out behind the last popup (DialogManager.FadeOutHiderWindow).
        /// </summary>
        public Action OnHideComplete;
    }
}
