/*
 * Grid cursor that copies the grid's size when built, so the Move methods check bounds without
 * needing the grid.
 */
namespace FendeNor.Amy.Core.SimpleTypes
{
    /// <summary>
    /// A position on a grid that knows the grid's size; a move off the grid returns false and
    /// leaves the point where it is.
    /// </summary>
    public struct BlockSpacePoint
    {
        public int X;
        public int Y;
        public int XLength;
        public int YLength;

        public BlockSpacePoint(int x, int y, BlockSpaceGrid grid)
        {
            X = x;
            Y = y;
            XLength = grid.XLength;
            YLength = grid.YLength;
        }

        public BlockSpacePoint(BlockSpace blockSpace, BlockSpaceGrid grid) : this(blockSpace.X, blockSpace.Y, grid)
        {
        }

        public void reset(BlockSpace blockSpace, BlockSpaceGrid grid)
        {
            // Assigning this rebuilds the whole struct with the new space and the new grid's size;
            // a call on a copy leaves the original unchanged.
            this = new BlockSpacePoint(blockSpace, grid);
        }

        public bool MoveUp()
        {
            // Y + 1 must stay below YLength; with YLength 8, a point at Y 7 stays where it is.
            if (Y + 1 >= YLength)
            {
                return false;
            }
            Y++;
            return true;
        }

        public bool MoveGlobalBottom()
        {
            // Moving down lowers Y, so the bottom row is Y 0.
            if (Y <= 0)
            {
                return false;
            }
            Y--;
            return true;
        }

        public bool MoveRight()
        {
            // X runs from 0 to XLength - 1, by the same rule as Y.
            if (X + 1 >= XLength)
            {
                return false;
            }
            X++;
            return true;
        }

        public bool MoveLeft()
        {
            if (X <= 0)
            {
                return false;
            }
            X--;
            return true;
        }
    }
}
