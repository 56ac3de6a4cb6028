using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The level's object pools; the scene sets each pool's prefab.
    /// </summary>
    public class PoolManager : MonoBehaviour
    {
        public ObjectPool<LeftMoveUi> myCurrentLeftMovePool = new ObjectPool<LeftMoveUi>();
        public ObjectPool<CollectItemUi> myCurrentCollectItemPool = new ObjectPool<CollectItemUi>();
    }
}
