using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public class NoConnectionDialog : DialogScript
    {
        /// <summary>
        /// Either button closes it; afterClose runs from the manager's close handler.
        /// </summary>
        public void ArrangePopup(Camera camera, Action afterClose)
        {
            ArrangeButtons(camera, null, null);
        }
    }
}
