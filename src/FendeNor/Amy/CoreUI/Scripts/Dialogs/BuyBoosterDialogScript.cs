/*
 * Shows a sale package as one line of text. OK closes the dialog on to the caller's handler, which
 * is given that package.
 */
using System;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// Offers a pack for its price; OK buys it.
    /// </summary>
    public class BuyBoosterDialogScript : DialogScript
    {
        public Text InfoText;

        public void ArrangePopup(Camera camera, Action<SalePackage> onButtonClicked, Action onCancelClicked, SalePackage salePackage)
        {
            // An item type Gold, amount 5 and price 100 shows as "Gold x5: 100".
            InfoText.text = salePackage.ItemType + " x" + salePackage.Amount + ": " + salePackage.Price;
            ArrangeButtons(camera, () => onButtonClicked(salePackage), onCancelClicked);
        }
    }
}
