/*
 * Holds one level's grid, its flags and its move count. Each Trigger method raises its event only
 * when something has subscribed, so calls with no subscribers have no effect. TriggerMoveIncrease
 * is the only trigger that also changes board state, and that change happens even without
 * listeners.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.SimpleTypes;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;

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
        /// <summary>
        /// Set by AiMoveHandler so the end-of-level special items are made only once.
        /// </summary>
        public bool AIItemsGenerated;
        /// <summary>
        /// AiMoveHandler does nothing until this is true.
        /// </summary>
        public bool GameWon;
        public Queue<BlockSpace> BucketComboItemsQueue = new Queue<BlockSpace>();
        /// <summary>
        /// The moves made so far; a moves level has MoveGoal less this left.
        /// </summary>
        public int MoveCount;

        /// <summary>
        /// An event field is null while nothing has subscribed. That is why every trigger below
        /// checks it before raising.
        /// </summary>
        public event Action<List<List<BlockSpace>>> OnComboHint;
        public event Action<BlockSpace, BlockSpace> OnIceGeneratorAnimation;
        public event Action<BlockSpace, BlockSpace> OnIceAnimation;
        public event Action<CollectGoal> OnIncreaseCollectGoal;
        public event Action<int, BlockSpacePoint, bool, bool> OnAddScore;
        public event Action OnMoveIncrease;
        public event Action<BlockSpace, bool, Queue<AnimationItem>> OnBowlingExplode;
        public event Action<BlockSpace, Queue<AnimationItem>> OnRemoveLego;
        public event Action<List<BlockSpace>> OnCreateAIItems;
        public event Action<BlockSpace> OnCreateAwardItem;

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

        public void TriggerAddScore(int score, BlockSpacePoint point, bool showScore, bool isBonus)
        {
            if (OnAddScore != null)
            {
                OnAddScore(score, point, showScore, isBonus);
            }
        }

        /// <summary>
        /// MoveCount rises before the event and whether or not anyone listens. AiMoveHandler reads
        /// moves left as MoveGoal minus MoveCount.
        /// </summary>
        public void TriggerMoveIncrease()
        {
            MoveCount++;
            if (OnMoveIncrease != null)
            {
                OnMoveIncrease();
            }
        }

        /// <summary>
        /// BowlingBlock passes true here for its BowlingBlockR and BowlingBlockUR types.
        /// </summary>
        public void TriggerBowlingExplode(BlockSpace blockSpace, bool playRight, Queue<AnimationItem> queue)
        {
            if (OnBowlingExplode != null)
            {
                OnBowlingExplode(blockSpace, playRight, queue);
            }
        }

        public void TriggerRemoveLego(BlockSpace blockSpace, Queue<AnimationItem> queue)
        {
            if (OnRemoveLego != null)
            {
                OnRemoveLego(blockSpace, queue);
            }
        }

        /// <summary>
        /// AiMoveHandler passes the chosen spaces after their blocks have already been replaced.
        /// </summary>
        public void TriggerCreateAIItemEvents(List<BlockSpace> blockSpaces)
        {
            if (OnCreateAIItems != null)
            {
                OnCreateAIItems(blockSpaces);
            }
        }

        public void TriggerCreateAwardItemEvents(BlockSpace blockSpace)
        {
            if (OnCreateAwardItem != null)
            {
                OnCreateAwardItem(blockSpace);
            }
        }

        public bool IsUserInteractionEnabled = true;
        /// <summary>
        /// The reference is fixed for the board's lifetime, but the GameState object it points to
        /// can still change.
        /// </summary>
        public readonly GameState CurrentGameState = new GameState();
    }
}
