using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// A lego brick of one to five pieces. The six colour families and the plain one each take five
    /// types in a row from LegoBlock (46), so the type's place in its family is its piece count.
    /// </summary>
    public class LegoBlock : Block
    {
        public int PieceCount;

        public LegoBlock(Board board, BlockType type) : base(board, type, false)
        {
            PieceCount = (type - BlockType.LegoBlock) % 5 + 1;
        }

        /// <summary>
        /// Takes one piece off and raises the lego event; the last piece takes the block away.
        /// </summary>
        public override void RemoveBlock(TurnSessionContext context, BlockSpaceGrid grid, Board board, ExplodeReason reason)
        {
            PieceCount--;
            board.TriggerRemoveLego(CurrentBlockSpace, null);
            if (PieceCount <= 0)
            {
                base.RemoveBlock(context, grid, board, reason);
            }
        }
    }

    public class ColorLegoBlock : LegoBlock
    {
        public ColorLegoBlock(Board board, BlockType type) : base(board, type)
        {
        }
    }
}
