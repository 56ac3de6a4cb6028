/*
 * Exposes one combo-hint particle system through a public field Unity serializes.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
	public class ComboHintsParticle : MonoBehaviour
	{
		public ParticleSystem ComboHintParticle;
	}
}
