using System;
using System.Collections;
using UnityEngine;

namespace FendeNor.MatchEngine.Libs.AutoMotion.Scripts
{
    /// <summary>
    /// Motions over time, run as coroutines: each frame sets the eased point between start and end.
    /// </summary>
    public static class Auto
    {
        private const float BackOvershoot = 1.70158f;

        public static Easer GetEaser(EaseType easeType)
        {
            switch (easeType)
            {
                case EaseType.SineOut:
                    return t => (float)Math.Sin(t * Math.PI / 2);
                case EaseType.BackIn:
                    return t => t * t * ((BackOvershoot + 1) * t - BackOvershoot);
                default:
                    return t => (t - 1) * (t - 1) * ((BackOvershoot + 1) * (t - 1) + BackOvershoot) + 1;
            }
        }

        /// <summary>
        /// Moves the transform to a world position along a curve bent by the given offset at its
        /// middle.
        /// </summary>
        public static IEnumerator CurveToGlobal(Transform transform, Vector3 bend, Vector3 target, float duration, EaseType easeType)
        {
            var start = transform.position;
            var control = (start + target) / 2 + bend;
            return Animate(duration, easeType, t =>
            {
                transform.position = (1 - t) * (1 - t) * start + 2 * (1 - t) * t * control + t * t * target;
            });
        }

        public static IEnumerator ScaleTo(Transform transform, Vector3 target, float duration, EaseType easeType)
        {
            var start = transform.localScale;
            return Animate(duration, easeType, t => { transform.localScale = Vector3.LerpUnclamped(start, target, t); });
        }

        private static IEnumerator Animate(float duration, EaseType easeType, Action<float> apply)
        {
            var easer = GetEaser(easeType);
            for (var elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                apply(easer(elapsed / duration));
                yield return null;
            }
            apply(1f);
        }
    }
}
