using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.DynaTouch.StateManagement
{
    /// <summary>
    /// Keeps its object where the screen's orientation wants it.
    /// </summary>
    public class DynaResetHandler : MonoBehaviour
    {
        public Vector3 PortraitPosition;
        public Vector3 LandscapePosition;

        public void RecalculateStates()
        {
            transform.localPosition = Screen.orientation == ScreenOrientation.Portrait ? PortraitPosition : LandscapePosition;
        }
    }
}
