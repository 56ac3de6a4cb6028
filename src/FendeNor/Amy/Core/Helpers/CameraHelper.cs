using UnityEngine;

namespace FendeNor.Amy.Core.Helpers
{
    public class CameraHelper
    {
        private static CameraHelper _instance;

        public static CameraHelper Instance()
        {
            if (_instance == null)
            {
                _instance = new CameraHelper();
            }
            return _instance;
        }

        /// <summary>
        /// The camera of the scene object named UiCamera, which draws the dialogs.
        /// </summary>
        public Camera GetUiCamera()
        {
            return GameObject.Find("UiCamera").GetComponent<Camera>();
        }
    }
}
