namespace FendeNor.Amy.Core
{
    public class PinWheelBlock : Block
    {
        /// <summary>
        /// Whether the pinwheel created last has six leaves; the goal icon follows it.
        /// </summary>
        public static bool LatestCreatePinWheelBlockHasSixLeaves;

        public PinWheelBlock(Board board, BlockType type) : base(board, type, false)
        {
            LatestCreatePinWheelBlockHasSixLeaves = type == BlockType.PinWheelBlock6;
        }
    }
}
