/*
 * Keys for board item kinds. Only NormalBlock is numbered, so each later member is one more than
 * the one before, ending with Ufo at 54, and inserting a member renumbers all that follow.
 */
namespace FendeNor.Amy.Core.GameHandlers
{
    public enum BoardItemKeys
    {
        NormalBlock = 0,
        TntBlock,
        BucketBlock,
        ToyBlock1,
        ToyBlock2,
        ToyBlock3,
        ToyBlock4,
        ToyBlock5,
        ToyBlock6,
        ToyBlock7,
        ToyBlock8,
        ToyBlock,
        LostBlock,
        /// <summary>
        /// BlueLegoBlock is 13 here but 6 in CollectGoal. A numeric cast between the two enums
        /// therefore maps one kind onto a different kind.
        /// </summary>
        BlueLegoBlock,
        RedLegoBlock,
        YellowLegoBlock,
        PurpleLegoBlock,
        OrangeLegoBlock,
        GreenLegoBlock,
        /// <summary>
        /// TotalBlockCreated sits among the block kinds as 19, so a loop over every value also
        /// visits it.
        /// </summary>
        TotalBlockCreated,
        RotorBlock,
        IceBlock,
        BeachBallBlock,
        CandyJarBlock,
        EasterEggBlock,
        PumpkinBlock,
        WaffleBlock,
        LegoBlock,
        ColorLegoBlock,
        CinnamonBlock,
        MoveBombBlock,
        TimeBlock,
        BlueCubeBlock,
        RedCubeBlock,
        YellowCubeBlock,
        PurpleCubeBlock,
        OrangeCubeBlock,
        GreeenCubeBlock,
        PiggyBlock,
        MetalLegoBlock,
        PinWheel,
        MagicHat,
        ColorChangingCube,
        ColorChangingCubeYellow,
        ColorChangingCubeRed,
        ColorChangingCubeBlue,
        ColorChangingCubeGreen,
        ColorChangingCubePurple,
        ColorChangingCubeOrange,
        BowlingBlock,
        ColorBowlingBlock,
        GiftItem,
        ToyBlockMk,
        ToastBlock,
        Ufo
    }
}
