/*
 * Component exposing two public ParticleSystem fields, with no logic of its own.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class BubbleExplodeParticle : MonoBehaviour
    {
        public ParticleSystem BubbleParticleSystem;
        public ParticleSystem BubbleParticleSystem2;
    }
}
