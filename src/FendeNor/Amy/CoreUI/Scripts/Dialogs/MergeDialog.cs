/*
 * Fills the merge notice from the translated "strMerge" template and binds OK, with no cancel
 * action.
 */
using System;
using FendeNor.Amy.Core.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// Tells that the player's accounts merge; mergeEndDate is in seconds since 1970.
    /// </summary>
    public class MergeDialog : DialogScript
    {
        public Text InfoText;

        public void ArrangePopup(Camera camera, long mergeEndDate, int remainingDays, Action onButtonClicked)
        {
            // The template's {0} takes the days left and {1} the end date. The date is read as
            // Unix seconds and shown in UTC as year-month-day, so 86400 gives 1970-01-02.
            InfoText.text = string.Format(TranslationHelper.Instance.GetTextValue("strMerge"), remainingDays,
                DateTimeOffset.FromUnixTimeSeconds(mergeEndDate).UtcDateTime.ToString("yyyy-MM-dd"));
            ArrangeButtons(camera, onButtonClicked, null);
        }
    }
}
