/*
 * Schedules the visual and audio effects for a bowling block being hit on the board.
 * OnBowlingExplode finds the block's UI through the level's board grid, reads the block's
 * remaining layer count and wraps the CreateAnimation coroutine in a stop-based animation item.
 * That item goes either into a caller-supplied queue or into the level's animation queue manager.
 * When the queue runs it, the coroutine shakes the block and plays its sound, and adds an
 * explosion only once no layers remain.
 */
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using UnityEngine;
using FendeNor.Amy.Core;



namespace FendeNor.Amy.CoreUI.Scripts.AnimationScripts
{
    public class BowlingAnimation
    {
        public LevelManager CurrentLevelManager;

        public BowlingAnimation(LevelManager levelManager)
        {
            CurrentLevelManager = levelManager;

        }

        IEnumerator CreateAnimation(BlockUi targetBlockUi, int layerCount, bool playRight = true)
        {
            if (targetBlockUi.gameObject != null)
            {
                var bowling = targetBlockUi.GetBowling();

                if (bowling != null)
                {
                    var controller = bowling.GetComponent<BowlingController>();

                    controller.PlayShake(playRight);

                    CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(ShortAudioEffectType.ItemBowlingClip);

                }
                // Only the last hit explodes. With a layer count of 2 the block only shakes; with
                // 0 it also explodes.
                if (layerCount == 0)
                {
                    targetBlockUi.CreateParticleUi(true);
                    var bowlingParticles = targetBlockUi.CurrentParticleUi.InitBowlingParticles();
                    bowlingParticles.BowlingExplode.Play();
                }
            }
            yield break;
        }

        public void OnBowlingExplode(BlockSpace bs, bool playRight = true, Queue<AnimationItem> queue = null)
        {
            var blockSpaceUi = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid[bs.X, bs.Y];
            var targetBlockUi = blockSpaceUi.CurrentBlockUi;
            if (targetBlockUi != null)
            {
                var bowlingBlock = targetBlockUi.BlockObject as BowlingBlock;
                // A block that is not a BowlingBlock counts as 0 layers, so it takes the explosion
                // branch.
                int layerCount = bowlingBlock != null ? bowlingBlock.manager.CurrentLayerCount : 0;


                // The layer count is read here, when the item is queued. Adding it to the name
                // gives each hit a distinct name, for example "Block_Bowling2" and then
                // "Block_Bowling1".
                var animationItem = AnimationItemFactory.CreateStopBasedAnimation(targetBlockUi.name + "_Bowling" + layerCount, CreateAnimation(targetBlockUi, layerCount, playRight));

                animationItem.AnimationItemType = AnimationItemType.Bowling;

                animationItem.Priority = AnimationItem.AnimationItemPriority.Wait;

                // With no queue given, the item goes straight to the level's shared queue;
                // otherwise the caller collects it in its own batch.
                if (queue == null)
                {
                    CurrentLevelManager.CurrentAnimationQueueManager.Queue(animationItem);
                }
                else
                {
                    queue.Enqueue(animationItem);
                }
            }
        }
    }
}
