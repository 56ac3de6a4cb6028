using System;
using System.Collections;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Animation
{
    /// <summary>
    /// Sits on an animated object and tells when its animation, AnimationLength seconds long, is over.
    /// </summary>
    public class OnAnimationFinished : MonoBehaviour
    {
        public float AnimationLength = 1f;

        public IEnumerator WaitAnimationFinished(Action onFinished)
        {
            yield return new WaitForSeconds(AnimationLength);
            onFinished();
        }
    }
}
