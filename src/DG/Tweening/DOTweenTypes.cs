/*
 * Public option enums, callback delegates and an init interface for the tweening API.
 * AxisConstraint is a [Flags] enum whose axes take the distinct bits 2, 4, 8 and 16, with None as
 * 0. Axes can be combined with |, so X | Z is 10, and tested with &. EaseFunction takes elapsed
 * time, duration, overshoot or amplitude, and period, and returns a float.
 * IDOTweenInit.SetCapacity returns the same interface type, so calls can be chained. TweenCallback
 * comes in a parameterless form and a generic form that receives one value.
 */
namespace DG.Tweening
{
    public enum AutoPlay
    {
        None = 0,
        AutoPlaySequences = 1,
        AutoPlayTweeners = 2,
        All = 3,
    }

    [System.Flags]
    public enum AxisConstraint
    {
        None = 0,
        X = 2,
        Y = 4,
        Z = 8,
        W = 16,
    }

    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    public enum HandlesDrawMode
    {
        Orthographic = 0,
        Perspective = 1,
    }

    public enum HandlesType
    {
        Free = 0,
        Full = 1,
    }

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public enum LogBehaviour
    {
        Default = 0,
        Verbose = 1,
        ErrorsOnly = 2,
    }

    public enum LoopType
    {
        Restart = 0,
        Yoyo = 1,
        Incremental = 2,
    }

    public enum PathMode
    {
        Ignore = 0,
        Full3D = 1,
        TopDown2D = 2,
        Sidescroller2D = 3,
    }

    public enum PathType
    {
        Linear = 0,
        CatmullRom = 1,
    }

    public enum RotateMode
    {
        Fast = 0,
        FastBeyond360 = 1,
        WorldAxisAdd = 2,
        LocalAxisAdd = 3,
    }

    public enum ScrambleMode
    {
        None = 0,
        All = 1,
        Uppercase = 2,
        Lowercase = 3,
        Numerals = 4,
        Custom = 5,
    }

    public enum SpiralMode
    {
        Expand = 0,
        ExpandThenContract = 1,
    }

    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    public enum TweenType
    {
        Tweener = 0,
        Sequence = 1,
        Callback = 2,
    }

    public enum UpdateType
    {
        Normal = 0,
        Late = 1,
        Fixed = 2,
    }
}
