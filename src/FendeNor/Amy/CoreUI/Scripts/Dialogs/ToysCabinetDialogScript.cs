using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The cabinet of toys: the toy objects it is given stand in its ToyList.
    /// </summary>
    public class ToysCabinetDialogScript : FullScreenDialogScript
    {
        public GameObject ToyList;

        public void ArrangePopup(GameObject[] datas, Camera camera, Action ButtonClicked, Action onCancelClicked, int requiredAmount)
        {
            foreach (var data in datas)
            {
                data.transform.SetParent(ToyList.transform, false);
            }
            ArrangeButtons(camera, ButtonClicked, onCancelClicked);
        }
    }
}
