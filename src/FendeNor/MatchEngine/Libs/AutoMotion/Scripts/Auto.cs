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
        private const float MiniBackOvershoot = 0.5f;

        public static Easer GetEaser(EaseType easeType)
        {
            switch (easeType)
            {
                case EaseType.SineOut:
                    return t => (float)Math.Sin(t * Math.PI / 2);
                case EaseType.BackIn:
                    return t => t * t * ((BackOvershoot + 1) * t - BackOvershoot);
                case EaseType.MiniBackIn:
                    return t => t * t * ((MiniBackOvershoot + 1) * t - MiniBackOvershoot);
                case EaseType.MiniBackOut:
                    return t => (t - 1) * (t - 1) * ((MiniBackOvershoot + 1) * (t - 1) + MiniBackOvershoot) + 1;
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
            return Animate(duration, GetEaser(easeType), apply);
        }

        /// <summary>
        /// Moves the transform to a world position.
        /// </summary>
        public static IEnumerator MoveToGlobal(this Transform transform, Vector3 target, float duration, Easer easer)
        {
            var start = transform.position;
            return Animate(duration, easer, t => { transform.position = Vector3.LerpUnclamped(start, target, t); });
        }

        /// <summary>
        /// Moves the transform to a position in its parent.
        /// </summary>
        public static IEnumerator MoveTo(this Transform transform, Vector3 target, float duration, EaseType easeType)
        {
            var start = transform.localPosition;
            return Animate(duration, easeType, t => { transform.localPosition = Vector3.LerpUnclamped(start, target, t); });
        }

        /// <summary>
        /// Puts the transform at a position in its parent and moves it back to where it was.
        /// </summary>
        public static IEnumerator MoveFrom(this Transform transform, Vector3 from, float duration, EaseType easeType)
        {
            var target = transform.localPosition;
            transform.localPosition = from;
            return Animate(duration, easeType, t => { transform.localPosition = Vector3.LerpUnclamped(from, target, t); });
        }

        private static IEnumerator Animate(float duration, Easer easer, Action<float> apply)
        {
            for (var elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                apply(easer(elapsed / duration));
                yield return null;
            }
            apply(1f);
        }
    }
}
