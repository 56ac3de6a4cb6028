/*
 * Plain value structs that carry per-tween settings for the color, float, path, rotation, rect,
 * string, vector-array and vector plugins, plus an enum for path orientation. Public fields can be
 * set from any assembly. Internal fields, such as startupRot, startupZRot, rotateMode, up, the
 * stripped lengths and durations, are reachable only inside the defining assembly. Because these
 * are structs, each option set is copied on assignment. Reference-typed fields such as Transform,
 * char[] and float[] copy only the reference, so the arrays stay shared between copies.
 */
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions
    {
        public bool alphaOnly;
    }

    public struct FloatOptions
    {
        public bool snapping;
    }

    public enum OrientType
    {
        None = 0,
        ToPath = 1,
        LookAtTransform = 2,
        LookAtPosition = 3,
    }

    public struct PathOptions
    {
        public PathMode mode;
        public OrientType orientType;
        public AxisConstraint lockPositionAxis;
        public AxisConstraint lockRotationAxis;
        public bool isClosedPath;
        public Vector3 lookAtPosition;
        public Transform lookAtTransform;
        public float lookAhead;
        public bool hasCustomForwardDirection;
        public Quaternion forward;
        public bool useLocalPosition;
        public Transform parent;
        internal Quaternion startupRot;
        internal float startupZRot;
    }

    public struct QuaternionOptions
    {
        internal RotateMode rotateMode;
        internal AxisConstraint axisConstraint;
        internal Vector3 up;
    }

    public struct RectOptions
    {
        public bool snapping;
    }

    public struct StringOptions
    {
        public bool richTextEnabled;
        public ScrambleMode scrambleMode;
        public char[] scrambledChars;
        internal int startValueStrippedLength;
        internal int changeValueStrippedLength;
    }

    public struct Vector3ArrayOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
        internal float[] durations;
    }

    public struct VectorOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
    }
}
