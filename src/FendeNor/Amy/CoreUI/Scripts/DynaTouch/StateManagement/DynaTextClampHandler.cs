using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.DynaTouch.StateManagement
{
    /// <summary>
    /// Cuts its text to what its rect holds, MaxCharacters, ending it with an ellipsis.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class DynaTextClampHandler : MonoBehaviour
    {
        public int MaxCharacters = 24;

        public void OnRect()
        {
            var label = GetComponent<Text>();
            if (label.text.Length > MaxCharacters)
            {
                label.text = label.text.Substring(0, MaxCharacters - 1) + "…";
            }
        }
    }
}
