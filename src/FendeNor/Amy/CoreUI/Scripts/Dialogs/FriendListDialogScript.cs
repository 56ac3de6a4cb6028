/*
 * Lists the names of the game friends that GameFriendsHelper keeps, one per line. OK is bound to
 * the add-friend action and cancel to the cancel action.
 */
using System;
using System.Collections.Generic;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The player's friends in the game, one a line; OK adds a friend.
    /// </summary>
    public class FriendListDialogScript : FullScreenDialogScript
    {
        public Canvas BackCanvas;
        public Text FriendsText;

        public void ArrangePopup(Camera camera, Action addFriendClicked, Action onCancelClicked, int requiredAmount)
        {
            var names = new List<string>();
            // Names follow the enumeration order of the helper's dictionary, which is keyed by
            // Facebook id. With no friends the text ends up empty.
            foreach (var friend in GameFriendsHelper.GetFriendsByFacebookId().Values)
            {
                names.Add(friend.Name);
            }
            FriendsText.text = string.Join("\n", names);
            ArrangeButtons(camera, addFriendClicked, onCancelClicked);
        }
    }
}
