using System;
using System.Collections.Generic;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// The model of one level's board. The handlers raise its events and the UI subscribes to them.
    /// </summary>
    public class Board
    {
        public BlockSpaceGrid CurrentBlockSpaceGrid;
        /// <summary>
        /// The spaces that hold ice or an ice generator.
        /// </summary>
        public List<BlockSpace> TempIceBlocks = new List<BlockSpace>();
        public bool AIItemsGenerated;
        public bool GameWon;
        public Queue<BlockSpace> BucketComboItemsQueue = new Queue<BlockSpace>();

        public event Action<List<List<BlockSpace>>> OnComboHint;
        public event Action<BlockSpace, BlockSpace> OnIceGeneratorAnimation;
        public event Action<BlockSpace, BlockSpace> OnIceAnimation;
        public event Action<CollectGoal> OnIncreaseCollectGoal;

        public Board(int xLength, int yLength)
        {
            CurrentBlockSpaceGrid = new BlockSpaceGrid(xLength, yLength);
        }

        public void TriggerComboHintEvents(List<List<BlockSpace>> specialsForCombo)
        {
            if (OnComboHint != null)
            {
                OnComboHint(specialsForCombo);
            }
        }

        public void TriggerIceGeneratorAnimation(BlockSpace from, BlockSpace to)
        {
            if (OnIceGeneratorAnimation != null)
            {
                OnIceGeneratorAnimation(from, to);
            }
        }

        public void TriggerIceAnimationEvents(BlockSpace from, BlockSpace to)
        {
            if (OnIceAnimation != null)
            {
                OnIceAnimation(from, to);
            }
        }

        public void TriggerIncreaseCollectGoalEvents(CollectGoal collectGoal)
        {
            if (OnIncreaseCollectGoal != null)
            {
                OnIncreaseCollectGoal(collectGoal);
            }
        }
    }
}
