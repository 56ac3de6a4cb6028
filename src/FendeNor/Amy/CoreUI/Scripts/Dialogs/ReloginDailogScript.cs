/*
 * Asks the player to log in again, passing the OK and cancel actions straight to ArrangeButtons.
 */
using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class ReloginDailogScript : DialogScript
    {
        public void ArrangePopup(Camera camera, Action onOkClick, Action onCancelClick)
        {
            ArrangeButtons(camera, onOkClick, onCancelClick);
        }
    }
}
