// Stand-in for the Unity engine: the engine components the scripts use. Plain state only: nothing
// is drawn, simulated or heard.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;
        public float orthographicSize = 5f;

        public static Camera main => Host.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    [RequireComponent(typeof(Renderer))]
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startLifetime = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public string clip;

        /// <summary>
        /// Always records the name and returns true, whereas Unity's Animation.Play returns false
        /// when no clip of that name can be played.
        /// </summary>
        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }
    }
}
