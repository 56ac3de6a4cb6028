/*
 * A booster purchase dialog with nothing added to its base.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class BuyBoosterDialogForShopScript : BuyBoosterDialogScript
    {
    }
}
