/*
 * Builds and shows warning, banner, toy cabinet, leaderboard and star reward overlays for the
 * dialog manager. Each dialog path creates its prefab through PrepareForShow, takes the script
 * component, arranges it with the UI camera and callbacks, points its close method at one of this
 * manager's hide routines, stores the script's parent object in popup and starts a show animation.
 * The banner path instead drives a scene object found by name and chains a hide coroutine after
 * its animation ends. The leaderboard dialog is only built after an asynchronous backend call
 * succeeds with a first reply whose error is zero; otherwise an error or no-connection dialog is
 * shown.
 */
using System;
using System.Collections;
using UnityEngine;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// Responsible for creation and animations of dialogs.
    /// </summary>
    public partial class DialogManager : MonoBehaviour
    {
        private void ShowWarning(string content, System.Action onOkay = null, System.Action onCancel = null)
        { //content is localized strings.
            GameObject dialog = PrepareForShow(DefaultDialogPrefab);

            SimpleDialogScript dialogScript = dialog.GetComponent<SimpleDialogScript>();
            dialogScript.ArrangePopup(content, CameraHelper.Instance().GetUiCamera());
            // Closing hides the dialog, then runs `onOkay`.
            dialogScript.CloseMethod = (go, action) =>
             {
                 HideCurrentDialog(go, action);
                 if (onOkay != null)
                 {
                     onOkay();
                 }
             };
            dialogScript.CurrentDialogManager = this;
            dialogScript.CurrentAudioManager = CurrentAudioManager;

            // popup now refers to this dialog's parent object and is also passed to the animation
            // call.
            popup = dialogScript.ParentGO;

            ShowPopupAnimation("Activities", dialog, null, null, true, popup);
        }


        public void ShowSimpleBanner(SimpleBannerType bannerType, System.Action actionToBePerformedOnEnd, bool shouldResumeOnHide = true, bool canScip = true)
        {
            // Requires an active object named HighlightAnimation with this component in the scene;
            // otherwise Find or GetComponent yields null and the next call throws.
            SimpleBannerAnimationScript animationScript = GameObject.Find("HighlightAnimation").GetComponent<SimpleBannerAnimationScript>();
            animationScript.Warn(bannerType, (played, task) =>
            {  // Play Sound
                if (bannerType == SimpleBannerType.GoalBanner)
                {
                    CurrentAudioManager.PlayShortAudioEffect(ShortAudioEffectType.GoalSlideUpClip);
                }

                // Started from the completion callback so the end action and any resume happen
                // only after the banner animation finishes.
                StartCoroutine(HideSimpleBanner(actionToBePerformedOnEnd, shouldResumeOnHide));
            }, canScip);


            // Plays as soon as the banner starts, while the goal slide sound only plays on
            // completion and only for goal banners.
            CurrentAudioManager.PlayShortAudioEffect(ShortAudioEffectType.AlertCome);

            StartCoroutine(ShowSimpleBannerCoroutine(bannerType));
        }

        IEnumerator ShowSimpleBannerCoroutine(SimpleBannerType bannerType)
        {
            yield return null;
        }

        /// <summary>
        /// All work happens before the single yield, so the dialog is already built on the first
        /// step; when the cabinet is not open nothing is shown.
        /// </summary>
        public IEnumerator ShowToysCabinetDialogOnReady(System.Action ButtonClicked, System.Action onCancelClicked, int requiredAmount)
        {
            if (ToysCabinetHelper.IsOpen())
            {
                GameObject dialog = PrepareForShow(ToysCabinetDialogPrefab);

                ToysCabinetDialogScript dialogScript = dialog.GetComponent<ToysCabinetDialogScript>();

                // The dialog gets a one-element array holding a fresh scene object with an empty
                // name.
                GameObject[] datas = new GameObject[] { new GameObject() { name = "" } };

                dialogScript.ArrangePopup(datas, UiCamera, ButtonClicked, onCancelClicked, requiredAmount);
                // Added with += so any handler already on CloseMethod also runs, and it hides
                // through the full-screen routine.
                dialogScript.CloseMethod += HideCurrentFullScreenDialog;
                dialogScript.CurrentDialogManager = this;
                dialogScript.CurrentAudioManager = CurrentAudioManager;

                popup = dialogScript.ParentGO;

                ShowFullScreenPopupAnimation("ShowFullScreenPopupAnimation", dialog, null, null, true, popup, null, null, null);
            }
            yield return null;
        }
        /// <summary>
        /// The coroutine yields right after issuing the request, so its end does not mean the
        /// dialog is visible; all showing happens in the reply callback.
        /// </summary>
        public IEnumerator ShowWeiboStarDialogOnReady(System.Action ButtonClicked, System.Action onCancelClicked, int requiredAmount)
        {
            BackendCaller.DoCallAsync(new GlobalLeaderBoardCommand(), (callResult, replies) =>
            {
                if (callResult == BackendCallResult.SUCCESS)
                {
                    bool rankingShown = false;

                    replies.ConsumeReplies();
                    CommandReply reply = null;
                    // Only the first reply is inspected, and an empty list leaves reply null.
                    if (replies._replies.Count > 0)
                    {
                        reply = replies._replies[0];
                    }
                    if (reply != null)
                    {
                        if (reply.error == 0)
                        {
                            rankingShown = true;
                            GameObject dialog = PrepareForShow(WeiboStarDialogPrefab);
                            WeiboStarDialogScript dialogScript = dialog.GetComponent<WeiboStarDialogScript>();
                            LeaderboardBoardData[] datas = GlobalLeadboardHelper.GetGlobalLeaderboard();
                            dialogScript.ArrangePopup(datas, UiCamera, ButtonClicked, onCancelClicked, requiredAmount);
                            dialogScript.CloseMethod += HideCurrentDialog;
                            dialogScript.CurrentDialogManager = this;
                            dialogScript.CurrentAudioManager = CurrentAudioManager;

                            popup = dialogScript.ParentGO;

                            ShowPopupAnimation("Activities", dialog, null, null, true, popup, null, null, null);
                            sdkDLogHelper.CustomEventFlow(sdkDLogHelper.EVENTID_VIEW_WEIBO_RANK, string.Empty, string.Empty, string.Empty);

                        }
                    }


                    // Reached with rankingShown false when there is no reply or its error is
                    // nonzero, for example error 1, which shows the translated network error.
                    if (!rankingShown)
                    {
                        ShowErrorDialog(TranslationHelper.Instance.GetTextValue("strNetWorkError"));
                    }
                }
                else
                {
                    ShowNoConnectionDialog();
                }
            }, 0, true, false, 12);
            yield return null;
        }

        public void ShowStarsRewardDialog()
        {
            // Real time is read here so the log below reports the seconds spent building and
            // starting the dialog, unaffected by time scale.
            float startTime = Time.realtimeSinceStartup;

            GameObject dialog = PrepareForShow(StarsRewardDialogPrefab);
            StarsRewardDialogScript dialogScript = dialog.GetComponent<StarsRewardDialogScript>();
            dialogScript.ArrangePopup(CameraHelper.Instance().GetUiCamera(), CurrentAudioManager, (sucess) =>
            {
                // Unity objects destroyed before the callback runs compare equal to null, so the
                // panel is only refreshed while the dialog still exists.
                if (dialog != null && dialogScript != null)
                {
                    dialogScript.UpdatePanel(true);
                }
            }
            , String.Empty);//soundTobePlayedOnSticker is not necessary beacause we are not starting the amimation
            // Plain assignment replaces any handler already on CloseMethod, unlike the += used for
            // the other dialogs.
            dialogScript.CloseMethod = HideCurrentDialog;
            dialogScript.CurrentDialogManager = this;

            popup = dialogScript.ParentGO;

            ShowPopupAnimation("Activities", dialog, null, null, true, popup);
            Debug.Log("show reward dlg:" + (Time.realtimeSinceStartup - startTime) + "\n");
        }
    }
}
