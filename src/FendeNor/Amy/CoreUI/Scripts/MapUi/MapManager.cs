using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// The map scene's root: places the avatars when the map starts and keeps the map's managers.
    /// </summary>
    public class MapManager : MonoBehaviour
    {
        public static bool BackButtonDisabled;

        public MapPageManager CurrentMapPageManager;
        public AvatarContainerScript AvatarContainer;
        public SettingsManager CurrentSettingsManager;
        public GameObject PrelevelPopup;
        public RectTransform MapContent;

        void Start()
        {
            AvatarContainer.Init(CurrentMapPageManager, NavigateToUser);
        }

        /// <summary>
        /// Scrolls the map content so that the player's avatar is in the middle of the view.
        /// </summary>
        private void NavigateToUser()
        {
            var position = MapContent.localPosition;
            position.y = -AvatarContainer.UserAvatar.transform.localPosition.y;
            MapContent.localPosition = position;
        }

        /// <summary>
        /// Shows the map pages again and makes their buttons tappable, once a dialog is gone.
        /// </summary>
        public void EnableAllTouches()
        {
            foreach (var page in CurrentMapPageManager.MapPageDatas)
            {
                page.SetActive(true);
            }
            foreach (var button in CurrentMapPageManager.GetComponentsInChildren<Button>(true))
            {
                button.interactable = true;
            }
        }
    }
}
