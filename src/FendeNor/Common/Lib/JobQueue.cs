/*
 * Runs queued coroutine jobs one at a time on the owner's coroutines. The runner yields each
 * dequeued routine, which waits until that routine ends, and clears its flag once the queue is
 * empty. AddAction wraps a plain action as a one-step job.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FendeNor.Common.Lib
{
    /// <summary>
    /// Runs its jobs one after another on its owner's coroutines: each starts when the one before it
    /// has ended.
    /// </summary>
    public class JobQueue
    {
        private readonly MonoBehaviour _owner;
        private readonly Queue<Job> _jobs = new Queue<Job>();
        private bool _running;

        public JobQueue(MonoBehaviour owner)
        {
            _owner = owner;
        }

        public void AddJob(Job job)
        {
            _jobs.Enqueue(job);
            if (!_running)
            {
                // StartCoroutine runs Run up to its first yield at once, so _running is already
                // true when a second AddJob arrives.
                _owner.StartCoroutine(Run());
            }
        }

        public void AddAction(Action action)
        {
            AddJob(new Job(Do(action)));
        }

        private IEnumerator Run()
        {
            _running = true;
            while (_jobs.Count > 0)
            {
                yield return _jobs.Dequeue().Routine;
            }
            _running = false;
        }

        private static IEnumerator Do(Action action)
        {
            action();
            yield break;
        }
    }
}
