/*
 * The out-of-bombs offer reuses the out-of-time relive dialog unchanged.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class OutOfBombCountDialogScript : OutOfTimeDialogScript
    {
    }
}
