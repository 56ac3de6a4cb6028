/*
 * Turns board blocks into special items with animations: either a batch of spaces chosen by the
 * AI, or a single award space. OnCreateAIItemEvents first disables board and menu input, then adds
 * items to the level's animation queue in this order: a wait-all marker, a short blocking pause,
 * then for each space a creation animation followed by a blocking gap. OnCreateAwardItemEvents
 * queues the same pattern for one space, guarded by AwardItemLock. Each creation coroutine flies a
 * pooled particle from a canvas element to the block, shrinks the block, repaints it as its new
 * type, grows it back and adds score. All tweens and delays run as coroutines started on the
 * LevelManager.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.SimpleTypes;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.MatchEngine.Libs.AutoMotion.Scripts;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationScripts
{
    public class CreateAIItemEventsAnimation
    {
        /// <summary>
        /// Every scene service used here is reached through this level manager, including the
        /// pools, canvas, audio, board UI, animation queue and level data.
        /// </summary>
        public LevelManager CurrentLevelManager;
        /// <summary>
        /// Set when an award sequence is queued and cleared only when that sequence's trailing
        /// blocking item ends; while it is set, OnCreateAwardItemEvents drops new requests instead
        /// of deferring them.
        /// </summary>
        public bool AwardItemLock;

        public CreateAIItemEventsAnimation(LevelManager levelManager)
        {
            CurrentLevelManager = levelManager;
        }

        /// <summary>
        /// Timeline: 0.45s flight, 0.15s shrink, repaint, 0.15s grow, so score is added about 0.75s
        /// after the coroutine starts.
        /// </summary>
        private System.Collections.IEnumerator CreateAIItemAnimation(BlockUi blockUi,
            BlockType blockType, BlockSpace bs)
        {
            LeftMoveUi leftMoveScript = CurrentLevelManager.poolMgr.myCurrentLeftMovePool.GetPooledObject();
            Vector3 pos = CurrentLevelManager.CurrentCanvasManager.MovesGO.transform.position;
            // Starts the flying particle 0.3 units below the moves counter.
            pos.y -= .3f;
            leftMoveScript.transform.position = pos;
            leftMoveScript.EnableRenderers(true);
            leftMoveScript.MainParticleSystem.Play();
            const float duration = 0.45f;
            const float scaleDuration = 0.15f;
            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(
                ShortAudioEffectType.LevelRemainingMoveThrow);
            // Converts the block's world position into UI-camera space, so the particle, which
            // lives on the canvas, lands on the block.
            Vector3 target = CurrentLevelManager.CurrentOrientationManager.PositionInUiCamera(blockUi.transform.position);
            // The tween runs as its own coroutine, and the following wait uses the same duration
            // to let it finish; changing one value without the other puts them out of step.
            CurrentLevelManager.StartCoroutine(
                Auto.CurveToGlobal(leftMoveScript.transform, Vector3.one, target, duration, EaseType.SineOut));
            yield return new WaitForSeconds(duration);
            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(
                ShortAudioEffectType.LevelRemainingMovePlace);
            leftMoveScript.MainParticleSystem.Stop();
            // The renderer is switched off as well as stopped, so particles already emitted
            // disappear at once instead of fading out.
            leftMoveScript.MainParticleSystem.renderer.enabled = false;
            // Removing and recreating gives a fresh particle UI before the special-item particles
            // are set up on it.
            blockUi.RemoveParticleUi();
            blockUi.CreateParticleUi();
            var specialItemParticles = blockUi.CurrentParticleUi.InitSpecialItemParticles();
            specialItemParticles.SpecialItemCreationExplode.Play();
            specialItemParticles.SpecialItemCreationExplode2.startLifetime = 0.6f;
            specialItemParticles.SpecialItemCreationExplode2.Play();
            // Lifts the block above its neighbours while it bursts and rescales; the layer goes
            // back to "Blocks" once it has returned to full size.
            blockUi.BlockSprite.sortingLayerName = "VeryFront";
            blockUi.SyncExtras();
            CurrentLevelManager.StartCoroutine(
                Auto.ScaleTo(blockUi.BlockSprite.transform, Vector3.zero, scaleDuration, EaseType.BackIn));
            yield return new WaitForSeconds(scaleDuration);
            leftMoveScript.EnableRenderers(false);
            // The repaint happens while the sprite is at scale zero, so the change of type is
            // never seen.
            CurrentLevelManager.CurrentBoardUi.PaintBlocks(blockUi, blockType);
            CurrentLevelManager.StartCoroutine(
                Auto.ScaleTo(blockUi.BlockSprite.transform, Vector3.one, scaleDuration, EaseType.BackOut));
            yield return new WaitForSeconds(scaleDuration);
            // Adds 3000 points at this space's grid point.
            CurrentLevelManager.CurrentLevel.CurrentBoard.TriggerAddScore(3000,
                new BlockSpacePoint(bs, CurrentLevelManager.CurrentLevel.CurrentBoard.CurrentBlockSpaceGrid), true,
                true);
            blockUi.BlockSprite.sortingLayerName = "Blocks";
            blockUi.SyncExtras();
            // Cleanup runs as a separate coroutine, so this one ends without waiting the extra
            // second.
            CurrentLevelManager.StartCoroutine(StopParticleRenders(blockUi, leftMoveScript));
        }

        /// <summary>
        /// Same steps as CreateAIItemAnimation but starts from the goal element and is quicker:
        /// 0.2s flight and 0.1s per scale step, 0.4s in all.
        /// </summary>
        private System.Collections.IEnumerator CreateAwardItemAnimation(BlockUi blockUi,
            BlockType blockType, BlockSpace bs)
        {
            LeftMoveUi leftMoveScript = CurrentLevelManager.poolMgr.myCurrentLeftMovePool.GetPooledObject();
            Vector3 pos = CurrentLevelManager.CurrentCanvasManager.GoalGO.transform.position;
            pos.y -= .3f;
            leftMoveScript.transform.position = pos;
            leftMoveScript.EnableRenderers(true);
            leftMoveScript.MainParticleSystem.Play();
            const float duration = 0.2f;
            const float scaleDuration = 0.1f;
            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(
                ShortAudioEffectType.LevelRemainingMoveThrow);
            Vector3 target = CurrentLevelManager.CurrentOrientationManager.PositionInUiCamera(blockUi.transform.position);
            CurrentLevelManager.StartCoroutine(
                Auto.CurveToGlobal(leftMoveScript.transform, Vector3.one, target, duration, EaseType.SineOut));
            yield return new WaitForSeconds(duration);
            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(
                ShortAudioEffectType.LevelRemainingMovePlace);
            leftMoveScript.MainParticleSystem.Stop();
            leftMoveScript.MainParticleSystem.renderer.enabled = false;
            blockUi.RemoveParticleUi();
            blockUi.CreateParticleUi();
            var specialItemParticles = blockUi.CurrentParticleUi.InitSpecialItemParticles();
            specialItemParticles.SpecialItemCreationExplode.Play();
            specialItemParticles.SpecialItemCreationExplode2.startLifetime = 0.6f;
            specialItemParticles.SpecialItemCreationExplode2.Play();
            blockUi.BlockSprite.sortingLayerName = "VeryFront";
            blockUi.SyncExtras();
            CurrentLevelManager.StartCoroutine(
                Auto.ScaleTo(blockUi.BlockSprite.transform, Vector3.zero, scaleDuration, EaseType.BackIn));
            yield return new WaitForSeconds(scaleDuration);
            leftMoveScript.EnableRenderers(false);
            CurrentLevelManager.CurrentBoardUi.PaintBlocks(blockUi, blockType);
            CurrentLevelManager.StartCoroutine(
                Auto.ScaleTo(blockUi.BlockSprite.transform, Vector3.one, scaleDuration, EaseType.BackOut));
            yield return new WaitForSeconds(scaleDuration);
            CurrentLevelManager.CurrentLevel.CurrentBoard.TriggerAddScore(3000,
                new BlockSpacePoint(bs, CurrentLevelManager.CurrentLevel.CurrentBoard.CurrentBlockSpaceGrid), true,
                true);
            blockUi.BlockSprite.sortingLayerName = "Blocks";
            blockUi.SyncExtras();
            CurrentLevelManager.StartCoroutine(StopParticleRenders(blockUi, leftMoveScript));
        }

        /// <summary>
        /// Each space in bsList must have a BlockUi at its X, Y in the UI grid and a non-null
        /// CurrentBlock. An empty list queues only the wait-all item and the first pause, so AILock
        /// is never cleared.
        /// </summary>
        public void OnCreateAIItemEvents(List<BlockSpace> bsList)
        {
            BlockSpaceUiGrid grid = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid;
            // Disabling every block collider stops touches from starting moves while the sequence
            // plays.
            for (var x = 0; x < grid.XLength; x++)
            {
                for (var y = 0; y < grid.YLength; y++)
                {
                    BlockUi currBlockUi = grid[x, y].CurrentBlockUi;
                    if (currBlockUi != null) currBlockUi.gameObject.collider2D.enabled = false;
                }
            }
            CurrentLevelManager.CurrentCanvasManager.MovesLeftText.GetComponent<UnityEngine.Animation>().enabled = false;
            // Leaves booster mode if it is active, and closes the settings menu if it is open, so
            // no overlay stays up during the sequence.
            if(CurrentLevelManager.CurrentTouchManager.CurrentTouchState!= TouchState.Normal)
                CurrentLevelManager.CurrentBoosterManagerUi.ExitBoosterUseState();
            CurrentLevelManager.CurrentTutorialManager.DisableButtons();
            if (CurrentLevelManager.CurrentSettingsManager.IsSettingsActive())
                CurrentLevelManager.CurrentSettingsManager.ToggleMenu(false);
            const float interval = 0.15f;
            // posList holds a single entry, the array made from bsList; tempList reads it back
            // from index 0 and is walked by index with GetValue.
            var posList = new List<Array> {bsList.ToArray()};
            Statistics.Shuffle(posList);
            Array tempList = posList[0];
            // A wait-all item with no coroutine is queued first, ahead of every creation item.
            AnimationItem awaitlockitem = AnimationItemFactory
                .CreateStopBasedAnimation("WaitAllAnimation", null);
            awaitlockitem.Priority = AnimationItem.AnimationItemPriority.WaitAll;
            CurrentLevelManager.CurrentAnimationQueueManager.Queue(awaitlockitem);
            const float creationWaitTime = 0.1f;
            // A 0.1s pause before the first creation.
            CurrentLevelManager.CurrentAnimationQueueManager.Queue(
                AnimationItemFactory.CreateBlockingAnimationWithName("aiitemcreationblocking", creationWaitTime, null));
            for (var j = 0; j < tempList.GetLength(0); j++)
            {
                var bs = (BlockSpace) tempList.GetValue(j);
                BlockSpaceUi blockSpaceUi = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid[bs.X, bs.Y];
                BlockUi currentBlockUi = blockSpaceUi.CurrentBlockUi;
                // Calling the iterator method only creates the coroutine; none of its body runs
                // until the queue starts enumerating it.
                AnimationItem creationanimitem = AnimationItemFactory
                    .CreateStopBasedAnimation(currentBlockUi.name, CreateAIItemAnimation(currentBlockUi,
                        bs.CurrentBlock.BlockType, bs));
                creationanimitem.AnimationItemType = AnimationItemType.RotorExplode;
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(creationanimitem);
                creationanimitem.OnAnimationStarted += () =>
                {
                    currentBlockUi.HintDecor.renderer.enabled = false;
                    // On move-based levels each created item adds a move. Otherwise 3 seconds are
                    // removed and the result is clamped: 7 becomes 4, but 5 becomes 2, which is
                    // below 3, so it is set to 0.
                    if (CurrentLevelManager.CurrentLevel.MoveGoal > 0)//Moves
                        CurrentLevelManager.CurrentLevel.CurrentBoard.TriggerMoveIncrease();
                    else
                    {
                        CurrentLevelManager.CurrentLevel.TimeToCompleteInSeconds -= 3;
                        if (CurrentLevelManager.CurrentLevel.TimeToCompleteInSeconds < 3)
                            CurrentLevelManager.CurrentLevel.TimeToCompleteInSeconds=0;
                        CurrentLevelManager.UpdateTimeLeftText();
                    }
                };
                // A 0.15s gap follows each creation item, staggering the items in the queue.
                AnimationItem blockingitem = AnimationItemFactory
                    .CreateBlockingAnimationWithName("aiitemcreationblocking", interval, null);
                // Only the gap after the last space releases AILock, so the AI stays locked until
                // the whole batch has played.
                if (j == tempList.GetLength(0) - 1)
                {
                    blockingitem.OnAnimationEnded+=() =>
                    {
                        CurrentLevelManager.CurrentLevel.CurrentAiMoveHandler.AILock = false;
                    };
                }
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(blockingitem);
            }
        }

        /// <summary>
        /// Queues the animation for a single space, or does nothing while an earlier award sequence
        /// is still pending.
        /// </summary>
        public void OnCreateAwardItemEvents(BlockSpace bs)
        {
            if (!AwardItemLock)
            {
                AwardItemLock = true;
                const float interval = 0.15f;
                AnimationItem awaitlockitem = AnimationItemFactory
                    .CreateStopBasedAnimation("WaitAllAnimation", null);
                awaitlockitem.Priority = AnimationItem.AnimationItemPriority.WaitAll;
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(awaitlockitem);
                // Unlike the AI path, the pause before the creation is zero-length.
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(
                    AnimationItemFactory.CreateBlockingAnimationWithName("aiitemcreationblocking", 0.0f, null));
                BlockSpaceUi blockSpaceUi = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid[bs.X, bs.Y];
                BlockUi currentBlockUi = blockSpaceUi.CurrentBlockUi;
                AnimationItem creationanimitem = AnimationItemFactory
                    .CreateStopBasedAnimation(currentBlockUi.name, CreateAwardItemAnimation(currentBlockUi, bs.CurrentBlock.BlockType, bs));
                creationanimitem.AnimationItemType = AnimationItemType.ColorChangingCube;
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(creationanimitem);
                creationanimitem.OnAnimationStarted += () =>
                {
                    currentBlockUi.HintDecor.renderer.enabled = false;
                };
                AnimationItem blockingitem = AnimationItemFactory
                    .CreateBlockingAnimationWithName("aiitemcreationblocking", interval, null);
                // Clearing the lock in the trailing gap's end handler allows the next award only
                // after this one has fully played.
                blockingitem.OnAnimationEnded += () =>
                    {
                        AwardItemLock = false;
                    };
                CurrentLevelManager.CurrentAnimationQueueManager.Queue(blockingitem);
            }
        }


        /// <summary>
        /// When delay is exactly 0, waits one frame with yield null instead of WaitForSeconds(0),
        /// then invokes action.
        /// </summary>
        System.Collections.IEnumerator PerformActionWithDelay(float delay, System.Action action)
        {
            if (0 != delay)
            {
                yield return new WaitForSeconds(delay);
            }
            else
            {
                yield return null;
            }
            action();
        }

        System.Collections.IEnumerator StopParticleRenders(BlockUi blockUi, LeftMoveUi leftMoveScript)
        {
            // Stops the special-item particles one second after the creation finishes;
            // CreateParticleUi is called first so that CurrentParticleUi is set before the stop
            // call.
            yield return new WaitForSeconds(1f);
            blockUi.CreateParticleUi();
            blockUi.CurrentParticleUi.StopSpecialItemParticles();
        }

        System.Collections.IEnumerator ToyBlastAnimation()
        {
            // Ends on its first MoveNext without yielding any value.
            yield break;
        }
    }
}
