using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The ice generator's bursts, one for each direction.
    /// </summary>
    public class IceGeneratorParticle : MonoBehaviour
    {
        public ParticleSystem IceGeneratorUp;
        public ParticleSystem IceGeneratorDown;
        public ParticleSystem IceGeneratorRight;
        public ParticleSystem IceGeneratorLeft;
    }
}
