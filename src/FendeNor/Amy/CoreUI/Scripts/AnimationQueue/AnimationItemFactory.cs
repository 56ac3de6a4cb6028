using System.Collections;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    public static class AnimationItemFactory
    {
        /// <summary>
        /// An item that ends when its coroutine stops; a null coroutine ends at once.
        /// </summary>
        public static AnimationItem CreateStopBasedAnimation(string name, IEnumerator animation)
        {
            return new AnimationItem(name, animation);
        }

        public static AnimationItem CreateStopBasedAnimationWithType(string name, IEnumerator animation, AnimationItemType type)
        {
            var item = CreateStopBasedAnimation(name, animation);
            item.AnimationItemType = type;
            return item;
        }

        /// <summary>
        /// An item that holds the queue for the given time.
        /// </summary>
        public static AnimationItem CreateBlockingAnimationWithName(string name, float seconds, IEnumerator animation)
        {
            var item = CreateStopBasedAnimation(name, animation);
            item.IsBlocking = true;
            item.BlockingSeconds = seconds;
            return item;
        }
    }
}
