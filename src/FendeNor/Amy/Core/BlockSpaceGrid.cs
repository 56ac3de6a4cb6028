/*
 * A fixed-size grid of board spaces, each created Normal with its own coordinates. Spaces are read
 * by x and y or by BlockSpacePoint. AroundWithoutCorners collects the up to four orthogonal
 * neighbours of a point.
 */
using System.Collections.Generic;
using FendeNor.Amy.Core.SimpleTypes;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// Spaces indexed [x, y]; row y + 1 lies above row y.
    /// </summary>
    public class BlockSpaceGrid
    {
        /// <summary>
        /// Public and writable, but changing it does not resize the array fixed at construction.
        /// </summary>
        public int XLength;
        public int YLength;
        private readonly BlockSpace[,] blockSpaces;

        public BlockSpaceGrid(int xLength, int yLength)
        {
            XLength = xLength;
            YLength = yLength;
            blockSpaces = new BlockSpace[xLength, yLength];
            for (var x = 0; x < xLength; x++)
            {
                for (var y = 0; y < yLength; y++)
                {
                    blockSpaces[x, y] = new BlockSpace(x, y, BlockSpaceType.Normal);
                }
            }
        }

        /// <summary>
        /// An index outside the construction size throws IndexOutOfRangeException from the array.
        /// </summary>
        public BlockSpace this[int x, int y]
        {
            get { return blockSpaces[x, y]; }
        }

        public BlockSpace this[BlockSpacePoint point]
        {
            get { return blockSpaces[point.X, point.Y]; }
        }

        /// <summary>
        /// Each move starts again from the given point. A neighbour is added only when that move
        /// returns true, so the list holds the up, right, bottom and left neighbours in that order,
        /// and fewer at the edges.
        /// </summary>
        public List<BlockSpace> AroundWithoutCorners(BlockSpacePoint point)
        {
            var around = new List<BlockSpace>(4);
            var p = point;
            if (p.MoveUp())
            {
                around.Add(this[p]);
            }
            p = point;
            if (p.MoveRight())
            {
                around.Add(this[p]);
            }
            p = point;
            if (p.MoveGlobalBottom())
            {
                around.Add(this[p]);
            }
            p = point;
            if (p.MoveLeft())
            {
                around.Add(this[p]);
            }
            return around;
        }
    }
}
