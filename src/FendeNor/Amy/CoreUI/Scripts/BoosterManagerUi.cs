using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class BoosterManagerUi : MonoBehaviour
    {
        /// <summary>
        /// Leaves the booster mode: taps act on the board again.
        /// </summary>
        public void ExitBoosterUseState()
        {
            FindObjectOfType<TouchManager>().CurrentTouchState = TouchState.Normal;
        }
    }
}
