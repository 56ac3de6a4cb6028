using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    [RequireComponent(typeof(Animation))]
    public class BowlingController : MonoBehaviour
    {
        public void PlayShake(bool playRight)
        {
            GetComponent<Animation>().Play(playRight ? "BowlingShakeRight" : "BowlingShakeLeft");
        }
    }
}
