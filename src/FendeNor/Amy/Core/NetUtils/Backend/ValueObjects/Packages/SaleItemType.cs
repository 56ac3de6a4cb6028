/*
 * Sale item kinds keyed by explicit numbers listed out of numeric order. Named values cover 0 to
 * 32 except 17 and 18, plus Diamond 100 and Gold 101. These numbers differ from BoosterType:
 * Vacuum is 6 here but 0 there, so converting between the two needs a mapping rather than a cast.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    public enum SaleItemType
    {
        Unknown = 0,
        EpisodeUnlock = 1,
        RefillLife = 2,
        ExtraMove = 3,
        Drill = 4,
        Tnt = 8,
        Rotor = 7,
        Bucket = 5,
        Vacuum = 6,
        Paintbrush = 9,
        Swap = 10,
        RotorItem = 13,
        ExtraBombCount = 12,
        PuzzleCube = 14,
        MidLives = 15,
        BigLives = 16,
        TinyLives = 19,
        ExtraTime = 11,
        TimePaintbrush = 25,
        TimeReset = 31,
        TimePlus3 = 32,
        TimePuzzleCube = 26,
        TimeRotor = 27,
        TimeRotorItem = 23,
        TimeTnt = 24,
        TimeVacuum = 22,
        TimeBucket = 21,
        TimeDrill = 20,
        UnlimitedLives = 28,
        Reset = 29,
        Plus3 = 30,
        Gold = 101,
        Diamond = 100
    }
}
