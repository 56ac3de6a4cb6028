/*
 * Holds whether touches currently act normally or apply a booster.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public enum TouchState
    {
        Normal,
        BoosterUse
    }

    public class TouchManager : MonoBehaviour
    {
        public TouchState CurrentTouchState;
    }
}
