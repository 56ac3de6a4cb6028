/*
 * Fixed-size 2D store of the cell UI objects, indexed by x then y or by a BlockSpacePoint.
 */
using FendeNor.Amy.Core.SimpleTypes;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class BlockSpaceUiGrid
    {
        public int XLength;
        public int YLength;
        private readonly BlockSpaceUi[,] blockSpaceUis;

        public BlockSpaceUiGrid(int xLength, int yLength)
        {
            XLength = xLength;
            YLength = yLength;
            // Slots stay null until set through the indexer, and indexes outside the size throw.
            blockSpaceUis = new BlockSpaceUi[xLength, yLength];
        }

        public BlockSpaceUi this[int x, int y]
        {
            get { return blockSpaceUis[x, y]; }
            set { blockSpaceUis[x, y] = value; }
        }

        public BlockSpaceUi this[BlockSpacePoint point]
        {
            get { return blockSpaceUis[point.X, point.Y]; }
        }
    }
}
