/*
 * Shows the amount a code exchange needs, then hands the OK and cancel actions to the base
 * dialog's button setup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class ExchageCodeDialogScript : DialogScript
    {
        public Text AmountText;

        public void ArrangePopup(Camera camera, Action ButtonClicked, Action onCancelClicked, int requiredAmount)
        {
            AmountText.text = requiredAmount.ToString();
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }
    }
}
