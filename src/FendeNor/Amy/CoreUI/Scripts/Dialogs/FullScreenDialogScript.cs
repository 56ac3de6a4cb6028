namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// A dialog that fills the screen. The manager keeps it apart from the popups (ActiveFullDialog)
    /// and closes it with HideCurrentFullScreenDialog.
    /// </summary>
    public class FullScreenDialogScript : DialogScript
    {
    }
}
