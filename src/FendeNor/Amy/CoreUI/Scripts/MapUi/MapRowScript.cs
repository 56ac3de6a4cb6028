using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// One row of the map: the points its path runs through.
    /// </summary>
    public class MapRowScript : MonoBehaviour
    {
        public RectTransform[] MapPathStops;
    }
}
