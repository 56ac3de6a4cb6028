using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    public class LayerManager
    {
        public int CurrentLayerCount;
    }

    /// <summary>
    /// A bowling block of layers: BowlingBlock1 to BowlingBlock6 hold one to six, the others one.
    /// The R types stand on the right and shake that way.
    /// </summary>
    public class BowlingBlock : Block
    {
        public LayerManager manager = new LayerManager();

        public BowlingBlock(Board board, BlockType type) : base(board, type, false)
        {
            manager.CurrentLayerCount = type >= BlockType.BowlingBlock1 && type <= BlockType.BowlingBlock6
                ? type - BlockType.BowlingBlock1 + 1
                : 1;
        }

        /// <summary>
        /// Takes one layer off and raises the bowling event; the last layer takes the block away.
        /// </summary>
        public override void RemoveBlock(TurnSessionContext context, BlockSpaceGrid grid, Board board, ExplodeReason reason)
        {
            manager.CurrentLayerCount--;
            board.TriggerBowlingExplode(CurrentBlockSpace, BlockType == BlockType.BowlingBlockR || BlockType == BlockType.BowlingBlockUR, null);
            if (manager.CurrentLayerCount <= 0)
            {
                base.RemoveBlock(context, grid, board, reason);
            }
        }
    }
}
