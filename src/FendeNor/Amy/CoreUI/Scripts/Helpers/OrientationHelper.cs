using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Helpers
{
    public static class OrientationHelper
    {
        /// <summary>
        /// Holds the screen in portrait when it is taller than wide, in landscape otherwise.
        /// </summary>
        public static void SetScreenOrientationBasedOnAspectRatio()
        {
            Screen.orientation = Screen.height > Screen.width ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
        }
    }
}
