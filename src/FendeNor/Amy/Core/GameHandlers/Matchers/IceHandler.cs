/*
 * Grows ice by one cell after a player move. Candidates pair each tracked ice space with each
 * orthogonal neighbour that is empty or holds a block ice can remove. One candidate is chosen,
 * with a preference against overwriting positive items. Any block there is removed, the space
 * becomes ice, and animation and Ice collect-goal events fire. Growth is skipped when AI items
 * exist, the game is won, there are no ice spaces, ice was destroyed this turn, or the player made
 * no move.
 */
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.SimpleTypes;
using FendeNor.LevelManagement;
using System;
using System.Collections.Generic;

namespace FendeNor.Amy.Core.GameHandlers.Matchers
{
    /// <summary>
    /// Holds the ice space growth starts from and the neighbour that becomes ice.
    /// </summary>
    public struct ExpandPoint
    {
        public BlockSpace from;
        public BlockSpace to;

        public ExpandPoint(BlockSpace from, BlockSpace to)
        {
            this.from = from;
            this.to = to;
        }
    }

    public class IceHandler : GameHandler
    {
        public List<ExpandPoint> GetPossibleExpandPoints(Board board, TurnSessionContext context)
        {
            var pointsToExpand = new List<ExpandPoint>();
            // A single point is reused and reset for each ice space.
            var bsp = new BlockSpacePoint();
            foreach (var iceBlock in board.TempIceBlocks)
            {
                // An ice space whose block is cinnamonned does not spread.
                if (iceBlock.HasBlock() && iceBlock.CurrentBlock.IsCinnamonned())
                {
                    continue;
                }

                bsp.reset(iceBlock, board.CurrentBlockSpaceGrid);
                foreach (var around in board.CurrentBlockSpaceGrid.AroundWithoutCorners(bsp))
                {
                    // A neighbour that touches two ice spaces is added twice, so it has twice the
                    // chance of being picked.
                    if (around.IsEmpty() || (around.HasBlock() && around.CurrentBlock.CanBeRemovedByIce()))
                    {
                        pointsToExpand.Add(new ExpandPoint(iceBlock, around));
                    }
                }
            }

            return pointsToExpand;
        }

        public override bool HandleGame(Board board, TurnSessionContext context)
        {
            if (board.AIItemsGenerated || board.GameWon)
            {
                return true;
            }

            if (board.TempIceBlocks.Count == 0)
            {
                return true;
            }

            // Ice destroyed this turn stops growth, and the bool? cast makes a missing entry mean
            // not destroyed.
            if ((bool?)context[TurnSessionContextKeys.IceDestroyed] == true)
            {
                return true;
            }

            if ((bool?)context[TurnSessionContextKeys.UserMakedAMove] != true)
            {
                return true;
            }

            var expandPoints = GetPossibleExpandPoints(board, context);
            if (expandPoints == null || expandPoints.Count == 0)
            {
                return true;
            }

            // Picks one candidate by the index that Statistics.Next returns for the candidate
            // count.
            var selectedExpansion = expandPoints[Statistics.Next(expandPoints.Count)];
            // When the pick would overwrite a positive item, the first candidate that is empty or
            // holds a removable non-positive block replaces it. For example, with candidates [A on
            // a positive item, B empty], A is replaced by B. If no such candidate exists, the
            // positive pick stays.
            if (selectedExpansion.to.HasBlock() && selectedExpansion.to.CurrentBlock.IsPositiveItem())
            {
                for (var i = 0; i < expandPoints.Count; i++)
                {
                    var expandPoint = expandPoints[i];
                    // A space that is not empty yet has no block is also passed over.
                    if (!expandPoint.to.IsEmpty() && (!expandPoint.to.HasBlock() ||
                                                      !expandPoint.to.CurrentBlock.CanBeRemovedByIce() ||
                                                      expandPoint.to.CurrentBlock.IsPositiveItem()))
                    {
                        continue;
                    }

                    selectedExpansion = expandPoint;
                    break;
                }
            }

            if (selectedExpansion.to == null)
            {
                return true;
            }

            if (selectedExpansion.to.HasBlock())
            {
                // The old block is removed with reason Ice before InitBlockSpace turns the space
                // into ice.
                selectedExpansion.to.CurrentBlock.RemoveBlock(context, board.CurrentBlockSpaceGrid, board,
                    ExplodeReason.Ice);
            }

            LevelFactory.InitBlockSpace(board, BlockType.Ice, selectedExpansion.to, null, -1, -1, -1, -1);
            // Growth from an ice generator gets its own animation on top of the normal ice
            // animation.
            if (selectedExpansion.from.CurrentBlock.AsBlockType() == BlockType.IceGenerator)
            {
                board.TriggerIceGeneratorAnimation(selectedExpansion.from, selectedExpansion.to);
            }

            board.TriggerIceAnimationEvents(selectedExpansion.from, selectedExpansion.to);
            // Each expansion raises the Ice collect goal once.
            board.TriggerIncreaseCollectGoalEvents(CollectGoal.Ice);
            return true;
        }
    }
}
