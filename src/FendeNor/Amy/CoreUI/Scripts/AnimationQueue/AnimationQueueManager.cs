/*
 * Runs queued animation items in order on the coroutines of the given MonoBehaviour. Queue starts
 * one runner when none is going. The runner starts each item's Play coroutine and then, depending
 * on the item, waits for it, waits for all started items, or moves straight on. Play takes the
 * item off the started list and ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    /// <summary>
    /// Runs queued items in order as coroutines of the level manager.
    /// </summary>
    public class AnimationQueueManager
    {
        private readonly MonoBehaviour runner;
        private readonly Queue<AnimationItem> items = new Queue<AnimationItem>();
        private readonly List<AnimationItem> started = new List<AnimationItem>();
        private bool running;

        public AnimationQueueManager(MonoBehaviour runner)
        {
            this.runner = runner;
        }

        public void Queue(AnimationItem item)
        {
            items.Enqueue(item);
            // The running flag stops a second runner from starting; an item added meanwhile is
            // picked up by the current loop.
            if (!running)
            {
                running = true;
                runner.StartCoroutine(RunQueue());
            }
        }

        private IEnumerator RunQueue()
        {
            while (items.Count > 0)
            {
                var item = items.Dequeue();
                started.Add(item);
                item.Start();
                runner.StartCoroutine(Play(item));
                if (item.IsBlocking || item.Priority == AnimationItem.AnimationItemPriority.Wait)
                {
                    while (!item.Ended)
                    {
                        yield return null;
                    }
                }
                else if (item.Priority == AnimationItem.AnimationItemPriority.WaitAll)
                {
                    // Items started earlier that still play hold back a WaitAll item too.
                    while (started.Count > 0)
                    {
                        yield return null;
                    }
                }
            }
            running = false;
        }

        private IEnumerator Play(AnimationItem item)
        {
            if (item.Animation != null)
            {
                yield return item.Animation;
            }
            if (item.IsBlocking)
            {
                // A blocking item's time starts after its coroutine finishes.
                yield return new WaitForSeconds(item.BlockingSeconds);
            }
            started.Remove(item);
            item.End();
        }
    }
}
