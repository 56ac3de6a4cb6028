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

        public AudioSource LongAudioSource;
        public AudioClip[] LongAudioEffects = new AudioClip[Enum.GetValues(typeof(LongAudioEffectType)).Length];
        public AudioClip PopUpClip;

        public void PlayLongAudioEffect(LongAudioEffectType effectType)
        {
            LongAudioSource.clip = LongAudioEffects[(int)effectType];
            LongAudioSource.Play();
        }

        /// <summary>
        /// Stops the long effect when it is the one playing.
        /// </summary>
        public void StopLongAudioEffect(LongAudioEffectType effectType)
        {
            if (LongAudioSource.clip == LongAudioEffects[(int)effectType])
            {
                LongAudioSource.Stop();
            }
        }

        /// <summary>
        /// Switches the long effect to this one; when it already plays it goes on undisturbed.
        /// </summary>
        public void ChangeLongAudioEffect(LongAudioEffectType effectType)
        {
            if (LongAudioSource.clip != LongAudioEffects[(int)effectType] || !LongAudioSource.isPlaying)
            {
                PlayLongAudioEffect(effectType);
            }
        }

        public void PlayPopUp()
        {
            ShortAudioSource.clip = PopUpClip;
            ShortAudioSource.Play();
        }
    }
}
