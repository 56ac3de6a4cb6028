/*
 * Declares four update segments, explicitly numbered 0 to 3.
 */
namespace MovementEffects
{
    public enum Segment
    {
        Update = 0,
        FixedUpdate = 1,
        LateUpdate = 2,
        SlowUpdate = 3,
    }
}
