/*
 * HandleGame first checks the board's win and once-only flags. It then picks random matchable
 * cubes, rebuilds each as a special item through LevelFactory, and raises the board's AI items
 * event with the chosen spaces.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.Helpers;
using FendeNor.LevelManagement;

namespace FendeNor.Amy.Core.GameHandlers
{
    /// <summary>
    /// At the end of a won level, turns one random cube into a special item for each move left.
    /// AILock stays set until the UI has shown every item.
    /// </summary>
    public class AiMoveHandler : GameHandler
    {
        /// <summary>
        /// Each chosen cube becomes one of these three types, picked by Statistics.Next over the
        /// array length.
        /// </summary>
        private static readonly BlockType[] SpecialItems = { BlockType.Rotor, BlockType.RotorVertical, BlockType.TntBlock };
        public Level CurrentLevel;
        public bool AILock;

        public AiMoveHandler(Level level)
        {
            CurrentLevel = level;
        }

        public override bool HandleGame(Board board, TurnSessionContext context)
        {
            // With MoveGoal 20 and MoveCount 15, five moves are left.
            var movesLeft = CurrentLevel.MoveGoal - board.MoveCount;
            // The turn goes on unchanged when the level is not won, the items were already made,
            // or no moves are left.
            if (!board.GameWon || board.AIItemsGenerated || movesLeft <= 0)
            {
                return true;
            }

            var cubes = new List<BlockSpace>();
            var grid = board.CurrentBlockSpaceGrid;
            // Only spaces whose block is Matchable are collected, so blockers and existing
            // specials are never chosen.
            for (var y = 0; y < grid.YLength; y++)
            {
                for (var x = 0; x < grid.XLength; x++)
                {
                    if (grid[x, y].HasBlock() && grid[x, y].CurrentBlock.Matchable)
                    {
                        cubes.Add(grid[x, y]);
                    }
                }
            }

            Statistics.Shuffle(cubes);
            // Takes no more items than there are cubes. Five moves left with three cubes gives
            // three items, and no cubes gives an empty list.
            var chosen = cubes.GetRange(0, Math.Min(movesLeft, cubes.Count));
            foreach (var blockSpace in chosen)
            {
                LevelFactory.InitBlockSpace(board, SpecialItems[Statistics.Next(SpecialItems.Length)], blockSpace, null, -1, -1, -1, -1);
            }

            // Both flags are set and the event is raised even when the list is empty, so this step
            // never runs twice for a board.
            board.AIItemsGenerated = true;
            AILock = true;
            board.TriggerCreateAIItemEvents(chosen);
            return true;
        }
    }
}
