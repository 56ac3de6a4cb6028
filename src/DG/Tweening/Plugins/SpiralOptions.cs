/*
 * Value struct of spiral settings; unit and axisQ are internal, so only the defining assembly can
 * set them.
 */
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public struct SpiralOptions
    {
        public float depth;
        public float frequency;
        public float speed;
        public SpiralMode mode;
        public bool snapping;
        internal float unit;
        internal Quaternion axisQ;
    }
}
