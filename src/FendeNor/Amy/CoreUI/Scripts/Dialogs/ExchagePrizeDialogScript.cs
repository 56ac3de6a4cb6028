/*
 * Fills the prize dialog's name text with either a package's contents or a plain amount, then sets
 * up its OK and cancel buttons.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// A prize to exchange: myname tells what it is.
    /// </summary>
    public class ExchagePrizeDialogScript : DialogScript
    {
        public Text TitleHolder_TitleText;
        public Text myname;

        public void ArrangePopup(Camera camera, Action ButtonClicked, Action onCancelClicked, Dictionary<SaleItemType, int> Packge, int Count)
        {
            var items = new List<string>();
            foreach (var item in Packge)
            {
                // Each entry becomes the item type's name and its count. The entries come in the
                // dictionary's enumeration order.
                items.Add(item.Key + " x" + item.Value);
            }
            // Count multiplies the whole list, so three packages holding 5 and 2 units read "3 x
            // (… x5, … x2)". An empty package gives "3 x ()".
            myname.text = Count + " x (" + string.Join(", ", items) + ")";
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }

        public void ArrangePopup(Camera camera, Action ButtonClicked, Action onCancelClicked, int requiredAmount)
        {
            myname.text = requiredAmount.ToString();
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }
    }
}
