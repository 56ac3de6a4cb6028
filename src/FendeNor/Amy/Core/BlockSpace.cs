namespace FendeNor.Amy.Core
{
    public class BlockSpace
    {
        public int X;
        public int Y;
        public BlockSpaceType Type;
        public Block CurrentBlock;

        public BlockSpace(int x, int y, BlockSpaceType type)
        {
            X = x;
            Y = y;
            Type = type;
        }

        public bool HasBlock()
        {
            return CurrentBlock != null;
        }

        /// <summary>
        /// A normal space without a block; ghost and blocking spaces are never empty.
        /// </summary>
        public bool IsEmpty()
        {
            return Type == BlockSpaceType.Normal && CurrentBlock == null;
        }
    }
}
