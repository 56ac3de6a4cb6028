using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Amy
{
    /// <summary>
    /// Shows and hides Amy, the level's character. While HideRequired is set she stays hidden.
    /// </summary>
    public class AmyAnimationController : MonoBehaviour
    {
        public GameObject AmyGO;
        public bool HideRequired;

        public void HideIt()
        {
            AmyGO.SetActive(false);
        }

        public void ShowIt()
        {
            if (!HideRequired)
            {
                AmyGO.SetActive(true);
            }
        }
    }
}
