/*
 * Shows a won prize by its type name and id, and logs a share event when OK is tapped.
 */
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// A prize won (propType is its SaleItemType); OK shares it.
    /// </summary>
    public class SharePrizeDialogScript : DialogScript
    {
        public Text PrizeText;

        public void ArrangePopup(Camera camera, int propType, int propId)
        {
            // propType is cast to SaleItemType, so a value outside the enum prints as its number.
            PrizeText.text = (SaleItemType)propType + " #" + propId;
            ArrangeButtons(camera, null, null);
            // This listener is added after ArrangeButtons got no actions, so the event is logged
            // besides the OK handling ArrangeButtons set up.
            OkButton.onClick.AddListener(() =>
            {
                sdkDLogHelper.CustomEventFlow(sdkDLogHelper.EVENTID_SHARE_PRIZE, propType.ToString(), propId.ToString(), string.Empty);
            });
        }
    }
}
