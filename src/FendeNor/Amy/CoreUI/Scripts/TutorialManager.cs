/*
 * Switches every button in its list to non-interactable and back; the list defaults to empty, and
 * then both calls do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts
{
    public class TutorialManager : MonoBehaviour
    {
        public Button[] Buttons = new Button[0];

        public void DisableButtons()
        {
            foreach (var button in Buttons)
            {
                button.interactable = false;
            }
        }

        public void EnableButtons()
        {
            foreach (var button in Buttons)
            {
                button.interactable = true;
            }
        }
    }
}
