/*
 * Links route stops into a chain through a reference hidden from the Inspector.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    public class RouteStop : MonoBehaviour
    {
        [HideInInspector]
        public RouteStop Next;
    }
}
