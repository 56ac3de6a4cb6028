using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The level completed dialog's buttons, the failure's animator and the chest offer's retry
    /// button, which the manager keeps off.
    /// </summary>
    public class LevelFailedDialogScript : LevelCompletedDialog
    {
        public Animator LevelFailedAnimator;
        public Button ChestButton;

        /// <summary>
        /// The standard retry is the dialog's OK button.
        /// </summary>
        public Button StandartButton
        {
            get { return OkButton; }
        }
    }
}
