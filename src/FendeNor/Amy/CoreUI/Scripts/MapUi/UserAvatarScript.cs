/*
 * Connects the avatar's button to a callback given in Init; each Init call adds one more listener
 * to the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    public class UserAvatarScript : MonoBehaviour
    {
        public Button AvatarButton;

        /// <summary>
        /// Tapping the avatar runs onTap.
        /// </summary>
        public void Init(Action onTap)
        {
            AvatarButton.onClick.AddListener(() => onTap());
        }
    }
}
