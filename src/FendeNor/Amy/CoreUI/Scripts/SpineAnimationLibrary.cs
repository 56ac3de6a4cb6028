/*
 * Plays a named Spine animation; loop is set first because assigning AnimationName starts the
 * animation with the current loop flag.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public static class SpineAnimationLibrary
    {
        public static void EnableSpineAnimation(string animationName, SkeletonAnimation skeletonAnimation, bool loop)
        {
            skeletonAnimation.loop = loop;
            skeletonAnimation.AnimationName = animationName;
        }
    }
}
