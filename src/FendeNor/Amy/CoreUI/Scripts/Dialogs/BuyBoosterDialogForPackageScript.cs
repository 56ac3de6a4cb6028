/*
 * Fits the booster purchase dialog to callers whose OK handler takes no package: the package is
 * dropped before onButtonClicked runs.
 */
using System;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class BuyBoosterDialogForPackageScript : BuyBoosterDialogScript
    {
        public void ArrangePopup(Camera camera, Action onButtonClicked, Action onCancelClicked, SalePackage salePackage)
        {
            ArrangePopup(camera, package => onButtonClicked(), onCancelClicked, salePackage);
        }
    }
}
