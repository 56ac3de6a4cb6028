using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// A piece thrown from the moves counter to a tile at the end of a level.
    /// </summary>
    public class LeftMoveUi : MonoBehaviour
    {
        public ParticleSystem MainParticleSystem;

        public void EnableRenderers(bool enable)
        {
            foreach (var r in GetComponentsInChildren<Renderer>())
            {
                r.enabled = enable;
            }
        }
    }
}
