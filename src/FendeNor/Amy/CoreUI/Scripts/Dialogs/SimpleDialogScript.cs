using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// A text with OK, which goes on to the NextAction the manager gives it.
    /// </summary>
    public class SimpleDialogScript : DialogScript
    {
        public Text ContentText;

        public void ArrangePopup(string content, Camera camera)
        {
            ContentText.text = content;
            Arrange(camera, null);
            OkButton.onClick.AddListener(() => Close(NextAction));
        }
    }
}
