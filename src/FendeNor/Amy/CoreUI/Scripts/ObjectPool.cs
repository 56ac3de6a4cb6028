using System.Collections.Generic;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// Hands out idle objects again, or new copies of the prefab when none is idle.
    /// </summary>
    public class ObjectPool<T> where T : Component
    {
        public T Prefab;
        private readonly Stack<T> idle = new Stack<T>();

        public T GetPooledObject()
        {
            if (idle.Count == 0)
            {
                return Object.Instantiate(Prefab);
            }
            var item = idle.Pop();
            item.gameObject.SetActive(true);
            return item;
        }

        public void Recycle(T item, bool keepActive)
        {
            if (!keepActive)
            {
                item.gameObject.SetActive(false);
            }
            idle.Push(item);
        }
    }
}
