using System;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The activities, opened on the one firstShowID names (ActivitiesTypes); their list shows once
    /// the dialog's animation is over.
    /// </summary>
    public class ActivitiesDialogScript : FullScreenDialogScript
    {
        public Text TitleText;
        public GameObject ActivityList;

        public void ArrangePopup(Camera camera, Action ButtonClicked, Action onCancelClicked, int firstShowID)
        {
            TitleText.text = ((ActivitiesTypes)firstShowID).ToString();
            ActivityList.SetActive(false);
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }

        public void onAnimCompeleted()
        {
            ActivityList.SetActive(true);
        }
    }
}
