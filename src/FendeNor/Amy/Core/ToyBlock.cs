/*
 * Defines a toy block that refuses buckets, drills, rotors, vacuums, taps and shuffling, so it
 * leaves the board only when marked or on touching the ground.
 */
namespace FendeNor.Amy.Core
{
    public class ToyBlock : Block
    {
        public ToyBlock(Board board, BlockType type) : base(board, type, false)
        {
        }

        public override bool CanBeDestroyedAlone()
        {
            return IsMarked();
        }

        public override bool CanBeDestroyedByBucket()
        {
            return false;
        }

        public override bool CanBeDestroyedByDrill()
        {
            return false;
        }

        public override bool CanBeDestroyedOnGroundTouch()
        {
            // Calls the base rule explicitly, since this class's own CanBeTappedToDestroy override
            // always returns false.
            return base.CanBeTappedToDestroy();
        }

        public override bool CanBeRemovedByRotor()
        {
            return false;
        }

        public override bool CanBeRemovedByVacuum()
        {
            return false;
        }

        public override bool CanBeShuffled()
        {
            return false;
        }

        public override bool CanBeTappedToDestroy()
        {
            return false;
        }
    }
}
