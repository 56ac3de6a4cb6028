/*
 * ChainItem pairs a BlockSpace with its own queue of AnimationItem entries, and a default
 * ChainItem has a null SubQueue. TntExplodeAnimation groups a TNT space, exploded spaces and
 * animation settings in private fields.
 */
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using System.Collections.Generic;

namespace FendeNor.Amy.Core.GameHandlers.Matchers
{
    public struct ChainItem
    {
        public Queue<AnimationItem> SubQueue;
        public BlockSpace BlockSpace;
    }

    public struct TntExplodeAnimation
    {
        private BlockSpace TntBlockSpace;
        private List<BlockSpace> ExplodedBlocks;
        private bool isBooster;
        private bool animate;
        private float timeScale;
    }
}
