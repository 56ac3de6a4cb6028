/*
 * Highlights one of three side-panel buttons and moves a shared overlay to its height.
 * ActivateByButtonType shows or hides the overlay, switches the remembered button to its inactive
 * sprite, then picks, activates and remembers the new one, so only the latest choice keeps the
 * active sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    public class SidePanelButtonScript : MonoBehaviour
    {
        public Sprite activeSprite;
        public Sprite deactiveSprite;
        public Image ButtonBaseImage;

        public void Activate(bool isActive)
        {
            ButtonBaseImage.sprite = isActive ? activeSprite : deactiveSprite;
        }
    }

    public class SidePanelButtonsHelper : MonoBehaviour
    {
        public SidePanelButtonScript MapButtonHolder;
        public SidePanelButtonScript InboxButtonHolder;
        public SidePanelButtonScript SettingsButtonHolder;

        /// <summary>
        /// Kept across calls so the next call can switch it back off; null until a button is chosen
        /// or after an unmatched type.
        /// </summary>
        private SidePanelButtonScript ActiveButtonHolder;

        public GameObject SelectedButtonOverlay; //SetActive based on the type of the ButtonType.None or not

        public void ActivateByButtonType(SidePanelButtonType type)
        {
            SelectedButtonOverlay.SetActive(type != SidePanelButtonType.None);

            if(ActiveButtonHolder != null)
                ActiveButtonHolder.Activate(false);
            
            switch (type)
            {
				case SidePanelButtonType.InboxButton:
					ActiveButtonHolder = InboxButtonHolder;
					break;
				case SidePanelButtonType.SettingsButton:
					ActiveButtonHolder = SettingsButtonHolder;
					break;
				case SidePanelButtonType.MapButton:
					ActiveButtonHolder = MapButtonHolder; 
					break;
				// Returning here skips the overlay move below, since there is no button to align
				// with.
				default:
					ActiveButtonHolder = null; 
					return; 
            }
            
            ActiveButtonHolder.Activate(true);

            // Only y is copied, so the overlay keeps its own x and z.
            var newPos = SelectedButtonOverlay.transform.position;
            newPos.y = ActiveButtonHolder.transform.position.y;
            SelectedButtonOverlay.transform.position = newPos;
        }
    }
}
