/*
 * Tracks whether the settings menu is open in a flag that starts false; ToggleMenu sets that flag
 * and the menu object's active state together.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The settings menu, closed until toggled open.
    /// </summary>
    public class SettingsManager : MonoBehaviour
    {
        public GameObject SettingsMenu;
        private bool settingsActive;

        public bool IsSettingsActive()
        {
            return settingsActive;
        }

        public void ToggleMenu(bool show)
        {
            settingsActive = show;
            SettingsMenu.SetActive(show);
        }
    }
}
