/*
 * Internal enums that classify how tweens are filtered, which operation is applied, which special
 * startup step runs and which update mode is used, plus a public notice enum. Every value is
 * explicit and each enum starts at zero.
 */
namespace DG.Tweening.Core.Enums
{
    internal enum FilterType
    {
        All = 0,
        TargetOrId = 1,
        TargetAndId = 2,
        DOGetter = 3,
    }

    internal enum OperationType
    {
        Complete = 0,
        Despawn = 1,
        Flip = 2,
        Goto = 3,
        Pause = 4,
        Play = 5,
        PlayForward = 6,
        PlayBackwards = 7,
        Rewind = 8,
        Restart = 9,
        TogglePause = 10,
        IsTweening = 11,
    }

    internal enum SpecialStartupMode
    {
        None = 0,
        SetLookAt = 1,
        SetShake = 2,
        SetPunch = 3,
        SetCameraShakePosition = 4,
    }

    internal enum UpdateMode
    {
        Update = 0,
        Goto = 1,
        IgnoreOnUpdate = 2,
    }

    public enum UpdateNotice
    {
        None = 0,
        RewindStep = 1,
    }
}
