/*
 * Defines a block that counts toward the Tnt collect goal and answers the base Block's capability
 * queries. It can be destroyed by TNT, can explode a free bubble and counts as a positive item,
 * but is never collected on a TNT-rotor combo.
 */
namespace FendeNor.Amy.Core
{
    public class TntBlock : Block
    {
        public TntBlock(Board board, BlockType type) : base(board, type, false)
        {
        }

        public override CollectGoal AsGoal()
        {
            return CollectGoal.Tnt;
        }

        public override bool CanBeCollectedOnTntRotorCombo()
        {
            return false;
        }

        public override bool CanBeDestroyedAlone()
        {
            // Destroying it alone follows the same rule as tapping it to destroy.
            return CanBeTappedToDestroy();
        }

        public override bool CanBeDestroyedByTnt()
        {
            return true;
        }

        public override bool CanBeRemovedByIce()
        {
            // Ice is refused only while the block is cinnamonned; otherwise ice can remove it.
            if (IsCinnamonned())
            {
                return false;
            }
            return true;
        }

        public override bool CanExplodeFreeBubble()
        {
            return true;
        }

        public override bool IsPositiveItem()
        {
            return true;
        }
    }
}
