/*
 * Causes of a block explosion with explicit values 0 to 17. Unknown is zero, so it is the value of
 * any reason left unset.
 */
namespace FendeNor.Amy.Core.GameHandlers
{
    public enum ExplodeReason
    {
        Unknown = 0,
        Drill = 1,
        Match = 2,
        Tnt = 3,
        Rotor = 4,
        Bucket = 5,
        Combo = 6,
        GroundTouch = 7,
        ScrollDownForced = 8,
        Vacuum = 9,
        ZipKey = 10,
        BucketSelf = 11,
        NegativeItemRemove = 12,
        Ice = 13,
        ComboNear = 14,
        PrelevelBooster = 15,
        GiftExplode = 16,
        RedCraft = 17
    }
}
