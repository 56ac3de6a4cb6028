using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// The levels one map page holds, laid along its path of ten stops.
    /// </summary>
    public class MapPageData : MonoBehaviour
    {
        public int StartLevel;
        public int EndLevel;

        /// <summary>
        /// How far along the page's path the level lies: 0 for the first level, under 1 for the last.
        /// </summary>
        public float GetUserLevelProgress(int level)
        {
            return (level - StartLevel) / (float)(EndLevel - StartLevel + 1);
        }
    }
}
