/*
 * Holds the two particle systems for plain and colour Lego pieces.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class LegoParticle : MonoBehaviour
    {
        public ParticleSystem LegoPieceParticle;
        public ParticleSystem ColorLegoPieceParticle;
    }
}
