/*
 * Names 17 booster and reward kinds with explicit values 0 to 16, so each member keeps its number
 * if the list is reordered.
 */
namespace FendeNor.Amy.Core.BoosterOperations
{
    public enum BoosterType
    {
        Vacuum = 0,
        Rotor = 1,
        Bucket = 2,
        Drill = 3,
        Tnt = 4,
        Paintbrush = 5,
        Swap = 6,
        PaintbrushStep2 = 7,
        RotorItem = 8,
        PuzzleCube = 9,
        MidLives = 10,
        BigLives = 11,
        TinyLives = 12,
        Gold = 13,
        UnlimitedLives = 14,
        Reset = 15,
        Plus3 = 16
    }
}
