using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class OrientationManager : MonoBehaviour
    {
        public static bool IsPortrait(Camera camera)
        {
            return camera.pixelHeight > camera.pixelWidth;
        }
    }
}
