/*
 * Finds groups of tappable special items that can be combined and reports them through combo hint
 * events. The scan runs only when AI items have not been generated, the bucket combo queue is
 * empty, and the board was edited this turn or forceRun is set. Every path returns true, so this
 * handler never stops the turn.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.GameHandlers.Combos;

namespace FendeNor.Amy.Core.GameHandlers.Matchers
{
    public class ComboHintHandler : GameHandler
    {
        public bool HandleComboHint(Board board, TurnSessionContext context, bool forceRun = false)
        {
            if (!board.AIItemsGenerated)
            {
                if (board.BucketComboItemsQueue.Count > 0)
                {
                    return true;
                }

                // The cast to bool? treats a missing BoardEdited entry the same as false, so
                // without forceRun the scan is skipped.
                if (!forceRun && (bool?)context[TurnSessionContextKeys.BoardEdited] != true)
                {
                    return true;
                }

                var groupedItemsCache = new List<BlockSpace>(20);
                var specialsForCombo = new List<List<BlockSpace>>(20);
                var blockSpaceGrid = board.CurrentBlockSpaceGrid;
                for (var i = 0; i < blockSpaceGrid.YLength; i++)
                {
                    for (var j = 0; j < blockSpaceGrid.XLength; j++)
                    {
                        var blockSpace = blockSpaceGrid[j, i];
                        // Spaces already placed in an earlier group are skipped, so each group is
                        // found once rather than once per member.
                        if (!ComboHandler.IsTappableSpecialItem(blockSpace, board) || groupedItemsCache.Contains(blockSpace))
                        {
                            continue;
                        }

                        var specialItems = new List<BlockSpace>(10);
                        ComboHandler.PopulateSpecialItems(blockSpace, specialItems, board, context);
                        // A lone special has nothing to combine with and gives no hint.
                        if (specialItems.Count <= 1)
                        {
                            continue;
                        }

                        specialsForCombo.Add(specialItems);
                        for (var k = 0; k < specialItems.Count; k++)
                        {
                            groupedItemsCache.Add(specialItems[k]);
                        }
                    }
                }

                // This is called even when no group was found, with an empty list.
                board.TriggerComboHintEvents(specialsForCombo);
            }

            return true;
        }

        public override bool HandleGame(Board board, TurnSessionContext context)
        {
            return HandleComboHint(board, context);
        }
    }
}
