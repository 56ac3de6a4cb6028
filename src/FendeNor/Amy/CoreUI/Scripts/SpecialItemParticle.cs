using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The bursts played when a special item is created on a block.
    /// </summary>
    public class SpecialItemParticle : MonoBehaviour
    {
        public ParticleSystem SpecialItemCreationExplode;
        public ParticleSystem SpecialItemCreationExplode2;
    }
}
