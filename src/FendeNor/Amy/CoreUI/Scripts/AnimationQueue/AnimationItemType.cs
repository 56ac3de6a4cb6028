/*
 * Animation step kinds with explicit values 0 to 34, so adding a member never shifts an existing
 * number.
 */
namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    public enum AnimationItemType
    {
        /// <summary>
        /// None is zero, so a freshly created AnimationItemType field holds None.
        /// </summary>
        None = 0,
        Moveleft = 1,
        MoveDown = 2,
        Explode = 3,
        Swap = 4,
        BucketCollect = 5,
        Scroll = 6,
        Paintbrush = 7,
        RotorExplode = 8,
        UnTie = 9,
        SpecialItemCreation = 10,
        Score = 11,
        Waffle = 12,
        TouchEnabler = 13,
        ComboHintEnabler = 14,
        SpecialItemHintEnabler = 15,
        QueueStarter = 16,
        DynamicBlocking = 17,
        Collect = 18,
        ComboHint = 19,
        TimeIncrease = 20,
        UnCinnamon = 21,
        Drill = 22,
        LegoPiece = 23,
        TrainBlocking = 24,
        PuzzleBoxRay = 25,
        ExplodeWait = 26,
        PinWheel = 27,
        MagicHat = 28,
        ColorChangingCube = 29,
        Bowling = 30,
        IceExpand = 31,
        ScoreBarIncrease = 32,
        Fantastic = 33,
        GeneratorItem = 34
    }
}
