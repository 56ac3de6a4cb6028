using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The prelevel dialog's Facebook connect part. The Facebook SDK is not part of this project:
    /// the helper only holds the managers its connect button would use.
    /// </summary>
    public class FacebookConnectHelper : MonoBehaviour
    {
        public DialogManager CurrentDialogManager;
        public SettingsManager CurrentSettingsManager;
    }
}
