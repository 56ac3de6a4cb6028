using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// Ice and the ice generator; both spread ice after a move (IceHandler).
    /// </summary>
    public class IceBlock : Block
    {
        public IceBlock(Board board, BlockType type) : base(board, type, false)
        {
        }

        public override bool CanBeTappedToDestroy()
        {
            return false;
        }

        /// <summary>
        /// Forgets the space as an ice space and marks the turn so that ice does not spread.
        /// </summary>
        public override void RemoveBlock(TurnSessionContext context, BlockSpaceGrid grid, Board board, ExplodeReason reason)
        {
            board.TempIceBlocks.Remove(CurrentBlockSpace);
            context[TurnSessionContextKeys.IceDestroyed] = true;
            base.RemoveBlock(context, grid, board, reason);
        }
    }
}
