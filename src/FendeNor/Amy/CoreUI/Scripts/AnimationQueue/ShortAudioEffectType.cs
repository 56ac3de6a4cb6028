/*
 * Names the short sound clips; ISidePanelDelegate.PlaySoundEffect takes one of these values. Each
 * clip's number is its position in the list, counting from zero.
 */
namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    /// <summary>
    /// Only the first member is numbered. The rest count up by one in listed order, ending at
    /// AlertCome with 112. Inserting anywhere but the end renumbers every later clip.
    /// </summary>
    public enum ShortAudioEffectType
    {
        /// <summary>
        /// As the zero member, LevelRemainingMoveThrow is what an unset ShortAudioEffectType field
        /// holds.
        /// </summary>
        LevelRemainingMoveThrow = 0,
        LevelRemainingMovePlace,
        GoalReached,
        CollectHit,
        WheelSpinWon,
        RotorRotorCombo,
        RotorTntCombo,
        TntTntCombo,
        PuzzlePuzzleCombo,
        LevelUnlockClip,
        BoosterShineClip,
        CheerClip,
        CardBoxLostClip,
        DrillUsedClip,
        LevelFailSlideClip,
        LevelCompleteDialogClip,
        WinPerfectClip,
        PurchaseBooster,
        PurchaseMoney,
        ToyNameHappyClip,
        ToyNameSadClip,
        /// <summary>
        /// LevelStarOneClip is 21, LevelStarThreeClip is 22 and LevelStarTwoClip is 23, so these
        /// numbers do not rise with the star count, and adding a star number to LevelStarOneClip
        /// does not pick the matching clip.
        /// </summary>
        LevelStarOneClip,
        LevelStarThreeClip,
        LevelStarTwoClip,
        TrainBoosterClip,
        VacuumUsedClip,
        ClickWrongClip,
        ExtraMoveClip,
        MapStarClip,
        ButtonClickClip,
        ButtonCloseClip,
        TntClip,
        BrushUsedClip,
        RowBlastClip,
        BucketBoosterClip,
        GoalSlideDownClip,
        GoalSlideUpClip,
        WinRescueClip,
        LifeFillClip,
        BoosterSelectDeselectClip,
        BoosterInClip,
        BoosterOutClip,
        BoosterTrainUsedBlockClips,
        ItemBeachballClip,
        ItemLegoClip,
        ItemLegoLayerClip,
        ItemMetalLegoClip,
        ItemBubbleClip,
        ItemCageClip,
        ItemCubeBombEachMoveClip,
        ItemCubeBombLast5MovesClip,
        ItemCubeBombExplodeClip,
        ItemIceClip,
        ItemIceSpreadClip,
        ItemIceGeneratorClip,
        ItemPinWheelOneColor,
        ItemPinWheelAllColors,
        ItemPiggyClip,
        ItemPuzzleExplodeClip,
        ItemPuzzleChargeClip,
        ItemMagicHatClip,
        ItemBowlingClip,
        ItemGiftClosedClip,
        ItemGiftOpenedClip,
        ItemDoublePiggyClip,
        ItemToasterClip,
        ItemColorChangingCubeClip,
        ItemCandyJarClip,
        ItemBeachBallGeneratorClip,
        ItemUfoLayerDecrease,
        ItemUfoLayerIncrease,
        ItemUfoDestroyed,
        ItemChocolateMakerFill,
        ItemChocolateMakerRotate,
        ItemChocolateMakerThrowStart,
        ItemChocolateMakerThrowEnd,
        ItemChocolateMakerRotateLoopClip,
		ItemChocolateMakerEggFly,
        /// <summary>
        /// LevelCompleteStar1 to LevelCompleteStar3 are 78, 79 and 80, in star order.
        /// </summary>
        LevelCompleteStar1,
        LevelCompleteStar2,
        LevelCompleteStar3,
        SpecialItemCreated,
        SpecialItemMerged,
        EasterEggLevel1,
        EasterEggLevel2,
        PumpkinLevel1,
        PumpkinLevel2,
        PumpkinLevel3,
        ItemWasher1,
        ItemWasher3,

        /// <summary>
        /// Blank lines do not skip numbers: FireworkExplosionClips follows ItemWasher3 (89) and is
        /// therefore 90.
        /// </summary>
        FireworkExplosionClips,
        FireworkLaunchClips,
        FireworkSizzleClip,
        PuzzleRay,

        /// <summary>
        /// Feedback1 to Feedback5 take the values 94 to 98.
        /// </summary>
        Feedback1,
        Feedback2,
        Feedback3,
        Feedback4,
        Feedback5,
		
		/// <summary>
		/// Guide_welcome is 99, and Guide_01_a to Guide_10_a run from 100 to 109, so Guide_NN_a
		/// equals 99 plus NN.
		/// </summary>
		Guide_welcome,
        Guide_01_a,
        Guide_02_a,
        Guide_03_a,
        Guide_04_a,
        Guide_05_a,
        Guide_06_a,
        Guide_07_a,
        Guide_08_a,
        Guide_09_a,
        Guide_10_a,
        moreBtn,
        Share_pop,
        AlertCome
    }
}
