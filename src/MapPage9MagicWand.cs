/*
 * Plays the Burst particle effect, then Smoke after a short coroutine delay, when PlayParticles is
 * called.
 */
using UnityEngine;
using System.Collections;

public class MapPage9MagicWand : MonoBehaviour
{
    public ParticleSystem Smoke;
    public ParticleSystem Burst;

    public void PlayParticles()
    {
        StartCoroutine(PlayWithDelay());
    }

    public IEnumerator PlayWithDelay()
    {
        Burst.Play();
        // Smoke starts about a hundredth of a second after Burst.
        yield return new WaitForSeconds(0.01f);
        Smoke.Play();
        yield return null;
    }
}
