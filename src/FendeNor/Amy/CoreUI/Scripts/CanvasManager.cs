using FendeNor.Amy.CoreUI.Scripts.Amy;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The level's UI canvas: the moves counter and the goal panel.
    /// </summary>
    public class CanvasManager : MonoBehaviour
    {
        public GameObject MovesGO;
        public GameObject GoalGO;
        public Text MovesLeftText;
        public AmyAnimationController CurrentAmyAnimationController;
    }
}
