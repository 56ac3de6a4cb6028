using System.Collections.Generic;
using FendeNor.Amy.Core.SimpleTypes;

namespace FendeNor.Amy.Core.GameHandlers.Combos
{
    public static class ComboHandler
    {
        /// <summary>
        /// Whether the space holds a special item that a tap sets off: a rotor or a TNT.
        /// </summary>
        public static bool IsTappableSpecialItem(BlockSpace blockSpace, Board board)
        {
            return blockSpace.HasBlock() && (blockSpace.CurrentBlock is RotorBlock || blockSpace.CurrentBlock is TntBlock) &&
                   blockSpace.CurrentBlock.CanBeDestroyedAlone();
        }

        /// <summary>
        /// Adds the space and every tappable special joined to it through orthogonal neighbours.
        /// </summary>
        public static void PopulateSpecialItems(BlockSpace blockSpace, List<BlockSpace> specialItems, Board board, TurnSessionContext context)
        {
            if (specialItems.Contains(blockSpace) || !IsTappableSpecialItem(blockSpace, board))
            {
                return;
            }

            specialItems.Add(blockSpace);
            var point = new BlockSpacePoint(blockSpace, board.CurrentBlockSpaceGrid);
            foreach (var around in board.CurrentBlockSpaceGrid.AroundWithoutCorners(point))
            {
                PopulateSpecialItems(around, specialItems, board, context);
            }
        }
    }
}
