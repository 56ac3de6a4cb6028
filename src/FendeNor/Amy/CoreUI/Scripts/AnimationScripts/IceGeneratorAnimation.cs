/*
 * Turns an ice generator's move between two board spaces into a queued visual effect.
 * OnIceGeneratorAnimationEvents looks up the block UI at the source space and turns the coordinate
 * difference into a direction code from 0 to 3. It then queues an animation item wrapping
 * IceGeneratorEnumerator, which plays the ice sound, creates particles on that block and starts
 * the matching directional particle system. Being an iterator, the coroutine body runs only when
 * the queue steps it, not when it is queued.
 */
using System.Collections;
using FendeNor.Amy.Core;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationScripts
{
    public class IceGeneratorAnimation
    {
        public LevelManager CurrentLevelManager;

        public IceGeneratorAnimation(LevelManager levelManager)
        {
            CurrentLevelManager = levelManager;
        }
        
        /// <summary>
        /// Direction codes are 0 up, 1 down, 2 right and 3 left. Any other value still plays the
        /// sound and creates particles but starts no directional system. The coroutine yields
        /// nothing, so it ends on its first step.
        /// </summary>
        private IEnumerator IceGeneratorEnumerator(BlockUi iceGeneratorBlockUi,int direction)
        {
            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect(ShortAudioEffectType.ItemIceGeneratorClip);

            iceGeneratorBlockUi.CreateParticleUi(true);
            var iceParticle = iceGeneratorBlockUi.CurrentParticleUi.InitIceGeneratorParticles();
            
            switch (direction)
            {
                case 0:
                {
                    iceParticle.IceGeneratorUp.Play();
                    break;
                }
                case 1:
                {
                    iceParticle.IceGeneratorDown.Play();
                    break;
                }
                case 2:
                {
                    iceParticle.IceGeneratorRight.Play();
                    break;
                }
                case 3:
                {
                    iceParticle.IceGeneratorLeft.Play();
                    break;
                }
            }
            yield break;
        }
        
        public void OnIceGeneratorAnimationEvents(BlockSpace from, BlockSpace to)
        {
            var iceGeneratorBlockSpaceUi = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid[from.X, from.Y];

            // X difference picks left/right and Y difference picks down/up. A unit step in X wins;
            // Y is only checked when X differs by 0 or more than 1.
            int dx = from.X - to.X;
            int dy = from.Y - to.Y;
            
            // Starts at 0 (up), so a diagonal or distant target, or from equal to to, plays the up
            // effect. For example, (3,5) to (3,6) gives dx 0 and dy -1, which is 0 (up), and (3,5)
            // to (2,5) gives dx 1, which is 3 (left).
            int direction = 0;
            
            switch (dx)
            {
                case 1:
                {
                    direction = 3;
                    break;
                }
                case -1:
                {
                    direction = 2;
                    break;
                }
                default:
                {
                    switch (dy)
                    {
                        case 1:
                        {
                            direction = 1;
                            break;
                        }
                        case -1:
                        {
                            direction = 0;
                            break;
                        }
                    }
                    break;
                }
            }
            // The block UI is read from the grid now, but the coroutine acts on it only later,
            // when the queue runs the item.
            AnimationItem item = AnimationItemFactory.CreateStopBasedAnimationWithType("IceGenerator", IceGeneratorEnumerator(iceGeneratorBlockSpaceUi.CurrentBlockUi, direction),AnimationItemType.Bowling);
            CurrentLevelManager.CurrentAnimationQueueManager.Queue(item);
        }
    }
}
