/*
 * Holds one child effect object for each particle kind and switches it on when its Init method
 * asks for it, returning the same component every time. The Init methods only activate objects and
 * none deactivates them. StopSpecialItemParticles halts the two special-item systems without
 * hiding their object.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The particle effects of one block, each a child object shown when first asked for.
    /// </summary>
    public class ParticleUi : MonoBehaviour
    {
        public BowlingExplodeParticle BowlingParticles;
        public IceGeneratorParticle IceGeneratorParticles;
        public LegoParticle LegoParticles;
        public SpecialItemParticle SpecialItemParticles;

        public BowlingExplodeParticle InitBowlingParticles()
        {
            BowlingParticles.gameObject.SetActive(true);
            return BowlingParticles;
        }

        public IceGeneratorParticle InitIceGeneratorParticles()
        {
            IceGeneratorParticles.gameObject.SetActive(true);
            return IceGeneratorParticles;
        }

        public LegoParticle InitLegoParticles()
        {
            LegoParticles.gameObject.SetActive(true);
            return LegoParticles;
        }

        public SpecialItemParticle InitSpecialItemParticles()
        {
            SpecialItemParticles.gameObject.SetActive(true);
            return SpecialItemParticles;
        }

        /// <summary>
        /// Stops both creation bursts but leaves the object active, so a later
        /// InitSpecialItemParticles call just returns it again.
        /// </summary>
        public void StopSpecialItemParticles()
        {
            SpecialItemParticles.SpecialItemCreationExplode.Stop();
            SpecialItemParticles.SpecialItemCreationExplode2.Stop();
        }
    }
}
