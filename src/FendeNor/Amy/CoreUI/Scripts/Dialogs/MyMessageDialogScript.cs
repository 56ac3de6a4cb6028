/*
 * A message dialog whose OK and cancel buttons both run the same onCancelClicked action.
 */
using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class MyMessageDialogScript : DialogScript
    {
        public void ArrangePopup(Camera camera, Action onCancelClicked)
        {
            ArrangeButtons(camera, onCancelClicked, onCancelClicked);
        }
    }
}
