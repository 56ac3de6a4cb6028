using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// Holds the map's page objects, each carrying a MapPageData, in map order.
    /// </summary>
    public class MapPageManager : MonoBehaviour
    {
        public GameObject[] MapPageDatas;

        public void DisableChildButtons()
        {
            foreach (var button in GetComponentsInChildren<Button>(true))
            {
                button.interactable = false;
            }
        }

        /// <summary>
        /// Hides the pages while a full dialog covers the map.
        /// </summary>
        public void HideMapPage()
        {
            foreach (var page in MapPageDatas)
            {
                page.SetActive(false);
            }
        }
    }
}
