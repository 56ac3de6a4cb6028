using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// The panel of one map row; its size is the size of every row.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class MapPanelScript : MonoBehaviour
    {
        public static Vector2 MapRowRectSize;

        void Awake()
        {
            MapRowRectSize = GetComponent<RectTransform>().sizeDelta;
        }
    }
}
