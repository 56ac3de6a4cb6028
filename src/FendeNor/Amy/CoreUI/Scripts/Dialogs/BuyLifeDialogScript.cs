using System;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// Offers lives for diamonds. OK buys them when the balance covers the price, and goes on to
    /// the balance shop when it does not.
    /// </summary>
    public class BuyLifeDialogScript : DialogScript
    {
        public Text PriceText;
        public MapManager CurrentMapManager;

        public void ArrangePopup(Camera camera, Action onButtonClicked, Action onMoreBalanceClicked, SalePackage salePackage)
        {
            PriceText.text = salePackage.Price.ToString();
            ArrangeButtons(camera, () =>
            {
                if (BalanceHelper.GetBalance() >= salePackage.Price)
                {
                    onButtonClicked();
                }
                else
                {
                    onMoreBalanceClicked();
                }
            }, null);
        }
    }
}
