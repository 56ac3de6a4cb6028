using System;
using System.Collections;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    /// <summary>
    /// One step of the level's animation queue. A blocking item holds the queue for its
    /// BlockingSeconds; a Wait item holds it until the item ends; a WaitAll item holds it until
    /// every started item has ended.
    /// </summary>
    public class AnimationItem
    {
        public enum AnimationItemPriority
        {
            Normal,
            Wait,
            WaitAll
        }

        public string Name;
        public AnimationItemType AnimationItemType;
        public AnimationItemPriority Priority;
        public IEnumerator Animation;
        public bool IsBlocking;
        public float BlockingSeconds;
        public bool Ended;

        public event Action OnAnimationStarted;
        public event Action OnAnimationEnded;

        public AnimationItem(string name, IEnumerator animation)
        {
            Name = name;
            Animation = animation;
        }

        public void Start()
        {
            if (OnAnimationStarted != null)
            {
                OnAnimationStarted();
            }
        }

        public void End()
        {
            Ended = true;
            if (OnAnimationEnded != null)
            {
                OnAnimationEnded();
            }
        }
    }
}
