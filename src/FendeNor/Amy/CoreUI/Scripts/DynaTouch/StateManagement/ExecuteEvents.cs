using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.DynaTouch.StateManagement
{
    public static class ExecuteEvents
    {
        /// <summary>
        /// Calls the function with the event data on the root and on every object below it.
        /// </summary>
        public static void ExecuteHierarchy(GameObject root, object eventData, Action<GameObject, object> function)
        {
            function(root, eventData);
            foreach (Transform child in root.transform)
            {
                ExecuteHierarchy(child.gameObject, eventData, function);
            }
        }
    }
}
