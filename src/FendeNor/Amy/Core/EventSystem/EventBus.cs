using System;
using System.Collections;
using UnityEngine;

namespace FendeNor.Amy.Core.EventSystem
{
    /// <summary>
    /// Runs actions later, on a scene object of its own that it makes when first asked.
    /// </summary>
    public class EventBus : MonoBehaviour
    {
        private static EventBus _instance;

        /// <summary>
        /// Runs the action once the given seconds have passed.
        /// </summary>
        public static void Before(float seconds, Action action)
        {
            if (_instance == null)
            {
                _instance = new GameObject("EventBus").AddComponent<EventBus>();
            }
            _instance.StartCoroutine(RunLater(seconds, action));
        }

        private static IEnumerator RunLater(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
