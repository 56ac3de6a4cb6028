/*
 * Declares getter and setter delegate types that read and write a tweened value. It also declares
 * enums for animation kinds, for reactions to a component being disabled or enabled, and for a
 * manager preset. The getter is covariant and the setter contravariant in T. So a DOGetter<string>
 * can be assigned to a DOGetter<object>, and a DOSetter<object> to a DOSetter<string>.
 */
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum DOTweenAnimationType
    {
        None = 0,
        Move = 1,
        LocalMove = 2,
        Rotate = 3,
        LocalRotate = 4,
        Scale = 5,
        Color = 6,
        Fade = 7,
        Text = 8,
        PunchPosition = 9,
        PunchRotation = 10,
        PunchScale = 11,
        ShakePosition = 12,
        ShakeRotation = 13,
        ShakeScale = 14,
        CameraAspect = 15,
        CameraBackgroundColor = 16,
        CameraFieldOfView = 17,
        CameraOrthoSize = 18,
        CameraPixelRect = 19,
        CameraRect = 20,
    }

    public enum OnDisableBehaviour
    {
        None = 0,
        Pause = 1,
        Rewind = 2,
        Kill = 3,
        KillAndComplete = 4,
        DestroyGameObject = 5,
    }

    public enum OnEnableBehaviour
    {
        None = 0,
        Play = 1,
        Restart = 2,
        RestartFromSpawnPoint = 3,
    }

    public enum VisualManagerPreset
    {
        Custom = 0,
        PoolingSystem = 1,
    }
}
