using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class OrientationManager : MonoBehaviour
    {
        public Camera UiCamera;
        public Camera GameCamera;

        public static bool IsPortrait(Camera camera)
        {
            return camera.pixelHeight > camera.pixelWidth;
        }

        /// <summary>
        /// Where a point that the game camera shows lies in the UI camera's world.
        /// </summary>
        public Vector3 PositionInUiCamera(Vector3 position)
        {
            var scale = UiCamera.orthographicSize / GameCamera.orthographicSize;
            return (position - GameCamera.transform.position) * scale + UiCamera.transform.position;
        }

        /// <summary>
        /// Holds the screen in the orientation that the camera shows now.
        /// </summary>
        public static void DisableOrientationChange(Camera camera)
        {
            Screen.orientation = IsPortrait(camera) ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
        }

        public static void EnableOrientationChange()
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
        }
    }
}
