// Stand-in for the Unity engine: canvases, canvas groups, the animator, animation curves, the
// screen and the network reachability the dialogs use. Plain state only: nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public int sortingOrder;
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    /// <summary>The linear curve from (0, 0) to (1, 1); no keys can be edited here.</summary>
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return Mathf.Clamp01(time);
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
        AutoRotation = 5
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    /// <summary>The host sets internetReachability to play the device's network.</summary>
    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : Behaviour
    {
    }
}
