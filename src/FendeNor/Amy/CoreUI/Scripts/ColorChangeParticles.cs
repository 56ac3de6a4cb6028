/*
 * Exposes one color-change particle system through a public field Unity serializes.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
	public class ColorChangeParticles : MonoBehaviour
	{
		public ParticleSystem ColorChangeParticle;
	}
}
