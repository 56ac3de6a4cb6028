namespace FendeNor.Amy.Core
{
    /// <summary>
    /// Rotor and RotorVertical: a special item set off by a tap.
    /// </summary>
    public class RotorBlock : Block
    {
        public RotorBlock(Board board, BlockType type) : base(board, type, false)
        {
        }

        public override bool CanBeDestroyedAlone()
        {
            return CanBeTappedToDestroy();
        }

        public override bool IsPositiveItem()
        {
            return true;
        }
    }
}
