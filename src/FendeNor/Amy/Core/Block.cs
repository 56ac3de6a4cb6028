using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// A block on the board. The rules answer as a plain coloured cube does; the block classes
    /// override them.
    /// </summary>
    public class Block
    {
        public Board CurrentBoard;
        public BlockType BlockType;
        public BlockSpace CurrentBlockSpace;
        public NegativeEffect NegativeEffect;
        public bool Marked;
        /// <summary>
        /// True for the coloured cubes that match in groups.
        /// </summary>
        public bool Matchable;

        public Block(Board board, BlockType blockType, bool matchable)
        {
            CurrentBoard = board;
            BlockType = blockType;
            Matchable = matchable;
        }

        public BlockType AsBlockType()
        {
            return BlockType;
        }

        public bool IsCinnamonned()
        {
            return NegativeEffect == NegativeEffect.Cinnamon;
        }

        public bool IsMarked()
        {
            return Marked;
        }

        /// <summary>
        /// SolidColor1 to SolidColor6 give BlueCube to GreeenCube; other types collect nothing.
        /// </summary>
        public virtual CollectGoal AsGoal()
        {
            if (BlockType >= BlockType.SolidColor1 && BlockType <= BlockType.SolidColor6)
            {
                return (CollectGoal)(BlockType - BlockType.SolidColor1);
            }
            return CollectGoal.None;
        }

        public virtual bool CanBeCollectedOnTntRotorCombo()
        {
            return true;
        }

        public virtual bool CanBeDestroyedAlone()
        {
            return false;
        }

        public virtual bool CanBeDestroyedByBucket()
        {
            return true;
        }

        public virtual bool CanBeDestroyedByDrill()
        {
            return true;
        }

        public virtual bool CanBeDestroyedByTnt()
        {
            return true;
        }

        public virtual bool CanBeDestroyedOnGroundTouch()
        {
            return false;
        }

        /// <summary>
        /// Ice takes the blocks that a tap could take.
        /// </summary>
        public virtual bool CanBeRemovedByIce()
        {
            return CanBeTappedToDestroy();
        }

        public virtual bool CanBeRemovedByRotor()
        {
            return true;
        }

        public virtual bool CanBeRemovedByVacuum()
        {
            return true;
        }

        public virtual bool CanBeShuffled()
        {
            return true;
        }

        public virtual bool CanBeTappedToDestroy()
        {
            return true;
        }

        public virtual bool CanExplodeFreeBubble()
        {
            return true;
        }

        public virtual bool IsPositiveItem()
        {
            return false;
        }

        /// <summary>
        /// Takes the block out of its space.
        /// </summary>
        public virtual void RemoveBlock(TurnSessionContext context, BlockSpaceGrid grid, Board board, ExplodeReason reason)
        {
            CurrentBlockSpace.CurrentBlock = null;
            CurrentBlockSpace = null;
        }
    }
}
