using System;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// Plays the scene's sound effects; ShortAudioEffects holds one clip for each ShortAudioEffectType.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        public AudioSource ShortAudioSource;
        public AudioClip[] ShortAudioEffects = new AudioClip[Enum.GetValues(typeof(ShortAudioEffectType)).Length];

        public void PlayShortAudioEffect(ShortAudioEffectType effectType)
        {
            ShortAudioSource.clip = ShortAudioEffects[(int)effectType];
            ShortAudioSource.Play();
        }
    }
}
