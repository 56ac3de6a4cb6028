using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The base of every dialog prefab. Its buttons close it through CloseMethod, which the
    /// DialogManager sets; what a button leads to becomes the NextAction, which the manager runs once
    /// it has counted the dialog closed.
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class DialogScript : MonoBehaviour
    {
        public GameObject ParentGO;
        public GameObject AmyImage;
        public GameObject LandscapeBar;
        public Button OkButton;
        public Button CloseButton;
        public Action<GameObject, Action> CloseMethod;
        public AudioManager CurrentAudioManager;
        public DialogManager CurrentDialogManager;
        public Action NextAction;
        public event Action OnCancelButtonClickedEvents;
        public event Action BackButtonClicked;

        public void Close(Action next)
        {
            NextAction = next;
            if (CloseMethod != null)
            {
                CloseMethod(gameObject, next);
            }
        }

        public void Back()
        {
            Close(BackButtonClicked);
        }

        /// <summary>
        /// Draws the dialog with the camera; the close button closes it on to onCancel and the
        /// cancel events.
        /// </summary>
        protected void Arrange(Camera camera, Action onCancel)
        {
            GetComponent<Canvas>().worldCamera = camera;
            CloseButton.onClick.AddListener(() => Close(onCancel + OnCancelButtonClickedEvents));
        }

        /// <summary>
        /// As Arrange; OK closes the dialog on to onOk.
        /// </summary>
        protected void ArrangeButtons(Camera camera, Action onOk, Action onCancel)
        {
            Arrange(camera, onCancel);
            OkButton.onClick.AddListener(() => Close(onOk));
        }

        /// <summary>
        /// In landscape the bar stands beside the dialog; in portrait, or hidden, it is not shown.
        /// </summary>
        public void ArrangeLandscapeBarPosition(bool hidden)
        {
            LandscapeBar.SetActive(!hidden && Screen.orientation != ScreenOrientation.Portrait);
        }

        /// <summary>
        /// The dialog takes no more taps while it waits to be destroyed.
        /// </summary>
        public void ExecuteBeforeDestory()
        {
            foreach (var button in GetComponentsInChildren<Button>(true))
            {
                button.onClick.RemoveAllListeners();
            }
        }
    }
}
