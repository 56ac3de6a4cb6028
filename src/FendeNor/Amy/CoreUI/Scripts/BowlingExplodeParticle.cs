/*
 * Component exposing one public ParticleSystem field, with no logic of its own.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class BowlingExplodeParticle : MonoBehaviour
    {
        public ParticleSystem BowlingExplode;
    }
}
