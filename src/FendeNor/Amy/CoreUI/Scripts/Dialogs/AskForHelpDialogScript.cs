/*
 * Fills the ask-for-help dialog with a title and every friend's name, one per line. Its OK button
 * hands that same full friend list and the help type to the caller's send handler.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.DataHelpers;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// Lists the friends to ask; OK sends the request to all of them.
    /// </summary>
    public class AskForHelpDialogScript : DialogScript
    {
        public Text TitleText;
        public Text FriendsText;

        public void ArrangePopup(FriendData[] selectedFriends, FriendData[] allFriends, Camera camera,
            Action<FriendData[], HelpType> onSendClickHandler, string title, HelpType mainHelpType)
        {
            TitleText.text = title;
            var names = new List<string>();
            foreach (var friend in allFriends)
            {
                names.Add(friend.data.Name);
            }
            FriendsText.text = string.Join("\n", names);
            // With a null cancel action, the close button still closes the dialog on to the cancel
            // events.
            ArrangeButtons(camera, () => onSendClickHandler(allFriends, mainHelpType), null);
        }
    }
}
