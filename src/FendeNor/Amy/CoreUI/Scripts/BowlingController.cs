/*
 * Plays the right or the left shake clip on the attached Animation component.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    [RequireComponent(typeof(UnityEngine.Animation))]
    public class BowlingController : MonoBehaviour
    {
        public void PlayShake(bool playRight)
        {
            GetComponent<UnityEngine.Animation>().Play(playRight ? "BowlingShakeRight" : "BowlingShakeLeft");
        }
    }
}
