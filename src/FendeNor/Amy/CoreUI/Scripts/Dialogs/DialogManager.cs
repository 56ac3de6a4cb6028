/*
 * Builds, configures and queues the manager's popup and full-screen dialogs, and the goal banner.
 * Most paths follow the same order: PrepareForShow supplies the dialog object, GetComponent
 * fetches its script, and ArrangePopup passes in the camera and callbacks. HideCurrentDialog or
 * HideCurrentFullScreenDialog is then added to CloseMethod, and the audio manager is handed over.
 * ShowPopupAnimation or ShowFullScreenPopupAnimation then puts a show job on JobQueue, followed by
 * ordered AnimationQueue actions that make the dialog interactive and record it as active. Many
 * public entry points first call IsDialogSlotAvailable and return silently when it is false, so
 * callers get no callback in that case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.BoosterOperations;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.IAP;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.Amy;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.Amy.CoreUI.Scripts.DynaTouch.StateManagement;
using FendeNor.Amy.CoreUI.Scripts.Helpers;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.Amy.CoreUI.Scripts.Tweening;
using FendeNor.MatchEngine.Amy.GameHandlers;
using FendeNor.Common.Lib;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public partial class DialogManager : MonoBehaviour
    {
        /// <summary>
        /// Runs as a coroutine, but all the work happens before its single yield, so the dialog is
        /// queued on the first step and the coroutine ends one frame later. Packge and Count go to
        /// the package overload of ArrangePopup.
        /// </summary>
        private IEnumerator ShowExchangePrizeDialogForPackgeOnReady(Dictionary<SaleItemType, int> Packge, int Count, Action ButtonClicked, Action onCancelClicked, bool isFeedback = false)
        {
            var dialog = PrepareForShow(ExchangePrizeDialogPrefab);
            var dialogScript = dialog.GetComponent<ExchagePrizeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, ButtonClicked, onCancelClicked, Packge, Count);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            dialogScript.CurrentDialogManager = this;
            // This runs after ArrangePopup, so the translated feedback title and body are the last
            // values this method writes into those two text fields.
            if (isFeedback)
            {
                dialogScript.TitleHolder_TitleText.text = TranslationHelper.Instance.GetTextValue("strFeedbackTitle");
                dialogScript.myname.text = TranslationHelper.Instance.GetTextValue("strFeedbackBody");
            }
            // Fades the hider in; the matching FadeInHiderWindow(-1) runs in the last
            // AnimationQueue action that ShowPopupAnimation adds.
            FadeInHiderWindow(1);
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("ShareExchangePrize", dialog, null, null, true, bottomGO);
            yield return null;
        }

        /// <summary>
        /// Same sequence as the package variant, but it uses the ArrangePopup overload that takes
        /// only the required amount and has no feedback text.
        /// </summary>
        private IEnumerator ShowExchangePrizeDialogOnReady(int requiredAmount, Action ButtonClicked, Action onCancelClicked)
        {
            var dialog = PrepareForShow(ExchangePrizeDialogPrefab);
            var dialogScript = dialog.GetComponent<ExchagePrizeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, ButtonClicked, onCancelClicked, requiredAmount);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            dialogScript.CurrentDialogManager = this;
            FadeInHiderWindow(1);
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("ShareExchangePrize", dialog, null, null, true, bottomGO);
            yield return null;
        }

        private IEnumerator ShowFriendListDialogOnReady(int requiredAmount, Action ButtonClicked, Action onCancelClicked)
        {
            // The request is asynchronous, so this coroutine yields right after sending it; the
            // dialog is built later, inside the callback, and only if the call succeeds.
            BackendCaller.DoCallAsync(new GameFriendsCommand(), (BackendCallResult callResult, CommandReplies replies) =>
            {
                if (callResult == BackendCallResult.SUCCESS)
                {
                    bool listShown = false;
                    // Replies are consumed before the list is read; the code uses only the first
                    // reply.
                    replies.ConsumeReplies();
                    CommandReply reply = null;
                    // An empty reply list leaves reply null, which leaves listShown false and
                    // leads to the network-error dialog below.
                    if (replies._replies.Count > 0)
                    {
                        reply = replies._replies[0];
                    }
                    if (reply != null && reply.error == 0)
                    {
                        listShown = true;
                        var GlobalRankedfriendListDialog = PrepareForShow(FriendListDialogPrefab);
                        var dialogScript = GlobalRankedfriendListDialog.GetComponent<FriendListDialogScript>();
                        // "Add friend" opens the share-friend dialog, and that dialog's second
                        // callback reopens the friend list with the same callbacks and false.
                        var Addfriend = new Action(() =>
                        {
                            ShowShareFriendDialog(null, () =>
                            {
                                ShowFriendListDialog(ButtonClicked, onCancelClicked, false);
                            });
                        });
                        dialogScript.CloseMethod += HideCurrentFullScreenDialog;
                        dialogScript.CurrentDialogManager = this;
                        dialogScript.BackCanvas.worldCamera = UiCamera;
                        dialogScript.CurrentAudioManager = CurrentAudioManager;
                        var bottomGO = dialogScript.ParentGO;
                        // ArrangePopup is deferred into actionBeforeLeaderBoard, which
                        // ShowFullScreenPopupAnimation hands to LeaderBoardAnimation only when
                        // bottomGO is not null.
                        ShowFullScreenPopupAnimation("Activities", GlobalRankedfriendListDialog, null, null, true, bottomGO, null, null, () =>
                        {
                            dialogScript.ArrangePopup(UiCamera, Addfriend, onCancelClicked, requiredAmount);
                        });
                        sdkDLogHelper.CustomEventFlow(sdkDLogHelper.EVENTID_VIEW_WEIBO_RANK, string.Empty, string.Empty, string.Empty);
                    }
                    // A successful call with no reply or a nonzero error code shows a generic
                    // network error. A failed call instead goes to the no-connection dialog in the
                    // else branch.
                    if (!listShown)
                    {
                        ShowErrorDialog(TranslationHelper.Instance.GetTextValue("strNetWorkError"));
                    }
                }
                else
                {

                    ShowNoConnectionDialog();
                }
            });
            yield return null;
        }

        /// <summary>
        /// Share-prize dialog.
        /// </summary>
        private IEnumerator ShowSharePrizeDialogOnReady(int propType, int propId)
        {
            // Same show sequence as the exchange dialog; propType and propId are passed straight
            // to ArrangePopup.
            var dialog = PrepareForShow(SharePrizeDialogPrefab);
            var dialogScript = dialog.GetComponent<SharePrizeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, propType, propId);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            FadeInHiderWindow(1);
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("SharePrize", dialog, null, null, true, bottomGO);
            yield return null;
        }

        private IEnumerator ShowReloginDialogOnReady(Action onOkClick, Action onCancelClick)
        {
            // ArrangePopup receives the OK and cancel actions unchanged; closing goes through
            // HideCurrentDialog like the other simple popups.
            var dialog = PrepareForShow(ReloginDailogPrefab);
            var dialogScript = dialog.GetComponent<ReloginDailogScript>();
            dialogScript.ArrangePopup(UiCamera, onOkClick, onCancelClick);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            FadeInHiderWindow(1);
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("Relogin", dialog, null, null, true, bottomGO);
            yield return null;
        }

        public void ShowLevelFailedDialog(Action onButtonClicked, Action goalButtonClicked, Action onCancelClicked)
        {
            // When no slot is available the call returns without showing anything or invoking any
            // callback.
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            var dialog = PrepareForShow(LevelFailedDialogPrefab);
            var dialogScript = dialog.GetComponent<LevelFailedDialogScript>();

            dialogScript.ArrangePopup(UiCamera, onButtonClicked, goalButtonClicked, onCancelClicked);
            dialogScript.CloseMethod += HideCurrentDialog;
            var bottomGO = dialogScript.ParentGO;
            // Stops the completion loop that ShowLevelCompletedDialog starts, so it does not keep
            // playing behind the failure dialog.
            CurrentAudioManager.StopLongAudioEffect(LongAudioEffectType.CompletionEffectLoop);
            // triggerHider is false here, so the final queued step skips TriggerHider.
            ShowPopupAnimation("LevelFailedDialog", dialog, null, null, false, bottomGO);
            dialogScript.LevelFailedAnimator.Play("Level Failed Idle");
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            OrientationHelper.SetScreenOrientationBasedOnAspectRatio();
            // Only the standard button stays active; the chest button is switched off for this
            // dialog.
            dialogScript.ChestButton.enabled = false;
            dialogScript.StandartButton.enabled = true;
            if (dialogScript != null)
            {
                // For each object the hierarchy call hands over, the callback looks up a
                // DynaResetHandler and a DynaTextClampHandler and, where present, calls
                // RecalculateStates and OnRect on them.
                ExecuteEvents.ExecuteHierarchy(dialogScript.gameObject, null, (x, y) =>
                 {
                     if (x.GetComponent<DynaResetHandler>() != null)
                     {
                         x.GetComponent<DynaResetHandler>().RecalculateStates();
                     }
                     if (x.GetComponent<DynaTextClampHandler>() != null)
                     {
                         x.GetComponent<DynaTextClampHandler>().OnRect();
                     }
                 });
            }
            // delayThread runs the action after 0.1 s, so the landscape bar is placed after the
            // dialog has been arranged and laid out.
            StartCoroutine(delayThread(0.1f, () =>
            {
                dialogScript.ArrangeLandscapeBarPosition(false);
            }));
            // Dereferences CurrentMapManager and its page manager, so both must be set when this
            // dialog is shown.
            CurrentMapManager.CurrentMapPageManager.DisableChildButtons();

        }

        public void ShowLevelCompletedDialog(Action onButtonClicked, Action goalButtonClicked, Action onCancelClicked)
        {
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            // Follows the same steps as the level-failed dialog and reuses its "LevelFailedDialog"
            // animation name.
            var dialog = PrepareForShow(LevelCompleteDialogPrefab);
            var dialogScript = dialog.GetComponent<LevelCompletedDialog>();
            dialogScript.ArrangePopup(UiCamera, onButtonClicked, goalButtonClicked, onCancelClicked);
            dialogScript.CloseMethod += HideCurrentDialog;
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("LevelFailedDialog", dialog, null, null, false, bottomGO);
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            // Starts the completion loop that the failed and message dialogs stop.
            CurrentAudioManager.ChangeLongAudioEffect(LongAudioEffectType.CompletionEffectLoop);
            OrientationHelper.SetScreenOrientationBasedOnAspectRatio();
            if (dialogScript != null)
            {
                ExecuteEvents.ExecuteHierarchy(dialogScript.gameObject, null, (x, y) =>
                 {
                     if (x.GetComponent<DynaResetHandler>() != null)
                     {
                         x.GetComponent<DynaResetHandler>().RecalculateStates();
                     }
                     if (x.GetComponent<DynaTextClampHandler>() != null)
                     {
                         x.GetComponent<DynaTextClampHandler>().OnRect();
                     }
                 });
            }
            StartCoroutine(delayThread(0.1f, () =>
            {
                dialogScript.ArrangeLandscapeBarPosition(false);
            }));
            CurrentMapManager.CurrentMapPageManager.DisableChildButtons();
        }

        public void ShowMergeDialog(long mergeEndDate, int remainingDays, Action onButtonClicked)
        {
            // Connectivity is checked before any slot check, so going offline replaces this dialog
            // with the no-connection dialog.
            if (!ConnectivityHelper.Instance.IsConnectedToInternet)
            {
                ShowNoConnectionDialog();
                return;
            }
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            // The priority object carries 30 together with this method and its own arguments, and
            // is passed to the slot-check overload; the no-connection dialog uses 10.
            DialogPriority prio = new DialogPriority(30, this.ShowMergeDialog, mergeEndDate, remainingDays, onButtonClicked);
            if (!IsDialogSlotAvailable(prio))
            {
                return;
            }
            var dialog = PrepareForShow(MergeDialogPrefab);
            var dialogScript = dialog.GetComponent<MergeDialog>();
            // Wraps onButtonClicked so that a null callback is skipped rather than invoked.
            dialogScript.ArrangePopup(UiCamera, mergeEndDate, remainingDays, () =>
            {
                if (onButtonClicked != null)
                {
                    onButtonClicked();
                }
            });
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("Activities", dialog, null, null, true, bottomGO);
        }

        public void ShowOutOfBombCountDialog(Action<enumReliveType> onButtonClicked, Action onCancelClicked)
        {
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            var dialog = PrepareForShow(OutofBombCountDialogPrefab);
            // The position is saved with z set to 0 and applied now; the same saved value is
            // applied again when the show animation finishes.
            var pos = dialog.transform.position;
            pos.z = 0;
            dialog.transform.position = pos;
            var dialogScript = dialog.GetComponent<OutOfBombCountDialogScript>();
            // OK re-enables board input and reports enumReliveType.none. The relive callback also
            // re-enables input but forwards the type the dialog chose.
            var okAction = new Action(() =>
            {
                CurrentLevelManager.CurrentLevel.CurrentBoard.IsUserInteractionEnabled = true;
                if (onButtonClicked != null)
                {
                    onButtonClicked(enumReliveType.none);
                }
            });
            var callback = new Action<enumReliveType>((type) =>
            {
                CurrentLevelManager.CurrentLevel.CurrentBoard.IsUserInteractionEnabled = true;
                if (onButtonClicked != null)
                {
                    onButtonClicked(type);
                }
            });

            dialogScript.ArrangePopup(UiCamera, okAction, callback, onCancelClicked);

            dialogScript.CloseMethod += HideCurrentDialog;
            var bottomGO = dialogScript.ParentGO;
            // Back opens the balance screen, and both of its outcomes reopen this dialog with the
            // same callbacks.
            dialogScript.BackButtonClicked += () =>
            {
                var returnBack = new Action(() =>
                {
                    ShowOutOfBombCountDialog(onButtonClicked,
                         onCancelClicked);
                });
                MoreBalanceButtonTapped(returnBack, returnBack, 0);
            };
            ShowPopupAnimation("OutOfBombns", dialog, null, () =>
            {
                dialog.transform.position = pos;
                // The banner starts 1.5 s after the dialog has finished showing, and the stinger
                // plays when the banner ends.
                StartCoroutine(delayThread(1.5f, () => ShowBannerAnimation(dialog, () =>
                {
                    CurrentAudioManager.PlayLongAudioEffect(LongAudioEffectType.StingerEgsClip);
                }, delegate { }, false)));

            }, true, bottomGO);
        }

        public void ShowOutOfMovesDialog(Action<enumReliveType> onButtonClicked, Action onCancelClicked)
        {
            // Waits 0.3 s before showing the dialog; no slot check happens here, before the delay.
            StartCoroutine(delayThread(0.3f, () =>
            {
                DelayedShowOutOfMovesDialog(onButtonClicked, onCancelClicked);
            }));
        }

        public void ShowOutOfTimeDialog(Action<enumReliveType> onButtonClicked, Action onCancelClicked)
        {
            // Unlike okAction in the bomb dialog, this OK action only reports enumReliveType.none;
            // board input is re-enabled only in the relive callback.
            var okAction = new Action(() =>
            {
                if (onButtonClicked != null)
                {
                    onButtonClicked(enumReliveType.none);
                }
            });

            var timeCallback = new Action<enumReliveType>((type) =>
            {
                CurrentLevelManager.CurrentLevel.CurrentBoard.IsUserInteractionEnabled = true;
                if (onButtonClicked != null)
                {
                    onButtonClicked(type);
                }
            });
            // Back opens the balance screen with a return action that calls this method again with
            // the same callbacks.
            var showTimeRefillDialog = new Action(() =>
            {
                var returnBack = new Action(() =>
                {
                    ShowOutOfTimeDialog(onButtonClicked, onCancelClicked);
                });
                MoreBalanceButtonTapped(returnBack, returnBack, 0);
            });
            // The slot check comes after the callbacks are built; on false nothing is shown and
            // none of them runs.
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            var dialog = PrepareForShow(OutOfTimeDialogPrefab);
            var dialogScript = dialog.GetComponent<OutOfTimeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, okAction, timeCallback, onCancelClicked);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.BackButtonClicked += showTimeRefillDialog;
            var bottomGO = dialogScript.ParentGO;
            // The timer-pressure loop stops before the dialog animates in, and the stinger plays
            // once the animation completes.
            CurrentAudioManager.StopLongAudioEffect(LongAudioEffectType.TimerPressureLoop);
            ShowPopupAnimation("TimeRefillFromScratch", dialog, null, () =>
            {
                CurrentAudioManager.PlayLongAudioEffect(LongAudioEffectType.StingerEgsClip);
            }, true, bottomGO);
        }

        public void ShowPrelevelDialog(Level level, Action actionToPerformOnOk, Action actionOnClose, List<BoosterType> selectedInGameBoosters = null)
        {
            // Orientation changes are disabled only when a UI camera exists; this method does not
            // check for a free dialog slot.
            if (UiCamera != null)
            {
                OrientationManager.DisableOrientationChange(UiCamera);
            }
            var dialogScript = PrepareForShow(PrelevelDialogPrefab).GetComponent<PrelevelDialogScript>();
            // The stored stars for this level number are passed to ArrangePopup together with the
            // level.
            var levelData = UserLevelDataHelper.GetDataOfLevel(level.LevelNo);
            dialogScript.CurrentDialogManager = this;
            dialogScript.ArrangePopup(level, levelData.StarsWon, level.LevelNo, actionToPerformOnOk, actionOnClose, UiCamera, selectedInGameBoosters);
            if (actionOnClose != null)
            {
                // actionOnClose is passed to ArrangePopup and also added to the cancel event when
                // it is not null.
                dialogScript.OnCancelButtonClickedEvents += actionOnClose;
            }
            dialogScript.CloseMethod += HideCurrentDialog;
            if (dialogScript.GetComponent<CanvasGroup>() != null)
            {
                // The dialog starts non-interactive; the two animation callbacks below switch it
                // back on.
                dialogScript.GetComponent<CanvasGroup>().interactable = false;
            }
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            dialogScript.HighScorePanel.CurrentAudioManager = CurrentAudioManager;

            dialogScript.FacebookConnectHelper.CurrentDialogManager = this;
            // Uses the map manager's settings manager when a map manager exists, otherwise the
            // level manager's.
            dialogScript.FacebookConnectHelper.CurrentSettingsManager = CurrentMapManager == null ? CurrentLevelManager.CurrentSettingsManager : CurrentMapManager.CurrentSettingsManager;
            dialogScript.FacebookConnectHelper.enabled = true;


            var bottomGO = dialogScript.ParentGO;
            var landscapeHighScores = dialogScript.LandscapeHighScores.gameObject;
            // TopSection is the popup and Bottom is the bottom content. The two lambdas fill the
            // onAnimationStarted and actionBeforeLeaderBoard slots, which ShowPopupAnimation runs
            // because ParentGO is passed as bottomGO.
            ShowPopupAnimation(
                    "preleveldialog",
                     dialogScript.TopSection,
                     dialogScript.Bottom,
                     null,
                     true,
                     bottomGO,
                     landscapeHighScores,
                    () =>
                    {
                        // This onAnimationStarted lambda is also passed into the show job, and it
                        // runs again from the queued start step.
                        dialogScript.ArrangeLandscapeBarPosition(false);
                        if (dialogScript.GetComponent<CanvasGroup>() != null)
                        {
                            dialogScript.GetComponent<CanvasGroup>().interactable = true;
                        }
                    }, () =>
            {
                dialogScript.ArrangeLandscapeBarPosition(false);
                if (dialogScript.GetComponent<CanvasGroup>() != null)
                {
                    dialogScript.GetComponent<CanvasGroup>().interactable = true;
                }
                // After the bar and interactivity are reset, the top section's z is forced to 0 so
                // the popup sits on the z = 0 plane.
                var pos = dialogScript.TopSection.transform.position;
                pos.z = 0;
                dialogScript.TopSection.transform.position = pos;
            }
            );
        }

        public void ShowMyMessageDialog(Action onCancelClicked)
        {

            // This path does no slot check, and the hider is not triggered when the animation
            // ends.
            var dialog = PrepareForShow(MyMessageDialogPrefab);
            var dialogScript = dialog.GetComponent<MyMessageDialogScript>();
            dialogScript.CloseMethod += HideCurrentDialog;
            var bottomGO = dialogScript.ParentGO;
            // Stops the completion loop, as the level-failed dialog does.
            CurrentAudioManager.StopLongAudioEffect(LongAudioEffectType.CompletionEffectLoop);
            ShowPopupAnimation("ShowResults", dialog, null, null, false, bottomGO);
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            if (dialogScript != null)
            {
                ExecuteEvents.ExecuteHierarchy(dialogScript.gameObject, null, (x, y) =>
                {
                    if (x.GetComponent<DynaResetHandler>() != null)
                    {
                        x.GetComponent<DynaResetHandler>().RecalculateStates();
                    }
                    if (x.GetComponent<DynaTextClampHandler>() != null)
                    {
                        x.GetComponent<DynaTextClampHandler>().OnRect();
                    }
                });

            }
            // Unlike the other dialogs, ArrangePopup runs 0.1 s after the show is queued, once the
            // Dyna handlers have been refreshed.
            StartCoroutine(delayThread(0.1f, () =>
            {
                dialogScript.ArrangePopup(UiCamera, onCancelClicked);
            }));
            CurrentMapManager.CurrentMapPageManager.DisableChildButtons();

        }


        public void ShowNoConnectionDialog(Action afterClose = null)
        {
            // The slot check comes first, so with no free slot even afterClose is skipped.
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            // When the device is online, no dialog is shown and afterClose runs at once.
            if (ConnectivityHelper.Instance.IsConnectedToInternet)
            {
                if (afterClose != null)
                {
                    afterClose();
                }
                return;
            }
            // A non-null _noConnDialog means one is already up, which prevents a second copy.
            if (_noConnDialog)
            {
                return;
            }
            DialogPriority prio = new DialogPriority(10, this.ShowNoConnectionDialog, afterClose);
            if (!IsDialogSlotAvailable(prio))
            {
                return;
            }
            // Clears any pending hide-complete callback on the shared PopupAnimationManager before
            // this dialog is queued.
            PopupAnimationManager.Instance.OnHideComplete = null;
            // Only the object created while a slot is free is stored in _noConnDialog; the
            // fallback below creates a local copy that is not stored.
            if (IsDialogSlotAvailable())
            {
                _noConnDialog = PrepareForShow(NoConnectionDialogPrefab);
            }
            var dialog = _noConnDialog;
            if (dialog == null)
            {
                dialog = PrepareForShow(NoConnectionDialogPrefab);
            }
            var dialogScript = dialog.GetComponent<NoConnectionDialog>();
            dialogScript.CloseMethod += HideCurrentDialog;
            // On close, the field is cleared so a later call can show the dialog again, and
            // afterClose is invoked; afterClose is also passed to ArrangePopup.
            dialogScript.CloseMethod += (x, y) =>
            {
                _noConnDialog = null;
                if (afterClose != null)
                {
                    afterClose();
                }
            };
            dialogScript.ArrangePopup(UiCamera, afterClose);
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            var bottomGO = dialogScript.ParentGO;
            ShowPopupAnimation("ShowResults", dialog, null, null, true, bottomGO);
        }

        /// <summary>
        /// Queue order: the show job, then the start callbacks (only with bottomGO), then enabling
        /// interaction plus the after-action, then the hider fade-out and the active dialog. Each
        /// step runs after the one before it.
        /// </summary>
        public void ShowPopupAnimation(string animationName, GameObject popupGO, GameObject bottomContent, Action actionAfterPopupAnimation, bool triggerHider, GameObject bottomGO = null, GameObject landscapeLeaderBoard = null, Action onAnimationStarted = null, Action actionBeforeLeaderBoard = null)
        {
            // The show job gets true here; ShowFullScreenPopupAnimation passes false in the same
            // position. onAnimationStarted also goes into the job.
            var showPopupAnimationAjob = new Job(ShowPopupAnimationAJob(animationName, bottomGO, popupGO, true, onAnimationStarted));
            JobQueue.AddJob(showPopupAnimationAjob);
            if (bottomGO != null)
            {
                // Without a bottomGO this step is not queued, so actionBeforeLeaderBoard never
                // runs and onAnimationStarted is left only to the job.
                AnimationQueue.AddAction(() =>
                {
                    if (onAnimationStarted != null)
                    {
                        onAnimationStarted();
                    }
                    if (actionBeforeLeaderBoard != null)
                    {
                        actionBeforeLeaderBoard();
                    }
                });
            }
            AnimationQueue.AddAction(() =>
            {
                // Re-enables the map back button and the popup's CanvasGroup before the caller's
                // after-action runs.
                MapManager.BackButtonDisabled = false;
                if (popupGO.GetComponent<CanvasGroup>() != null)
                {
                    popupGO.GetComponent<CanvasGroup>().interactable = true;
                }
                if (actionAfterPopupAnimation != null)
                {
                    actionAfterPopupAnimation();
                }
            });
            AnimationQueue.AddAction(() =>
            {
                // Fades the hider back out to balance the fade-in done before the show, then
                // records the active dialog.
                FadeInHiderWindow(-1);
                DoOnDialogDisplayed();
                // The DialogScript sits on popupGO itself, or on the nearest object above it that
                // holds one (the prelevel dialog's root above its top section).
                ActiveDialog = popupGO.GetComponentInParent<DialogScript>();
                if (triggerHider)
                {
                    TriggerHider();
                }
            });
        }


        public void ShowFullScreenPopupAnimation(string animationName, GameObject popupGO, GameObject bottomContent, Action actionAfterPopupAnimation, bool triggerHider, GameObject bottomGO = null, GameObject landscapeLeaderBoard = null, Action onAnimationStarted = null, Action actionBeforeLeaderBoard = null)
        {
            // Uses the same queue layout as ShowPopupAnimation, with more steps that hide the map
            // page and adjust the level scene.
            var showPopupAnimationAjob = new Job(ShowPopupAnimationAJob(animationName, bottomGO, popupGO, false, onAnimationStarted));
            JobQueue.AddJob(showPopupAnimationAjob);
            if (bottomGO != null)
            {
                AnimationQueue.AddAction(() =>
                {
                    if (onAnimationStarted != null)
                    {
                        onAnimationStarted();
                    }
                    // The before-leaderboard action and landscape leaderboard are handed to the
                    // LeaderBoardAnimation coroutine instead of being run directly.
                    StartCoroutine(LeaderBoardAnimation(actionBeforeLeaderBoard, bottomGO, landscapeLeaderBoard));
                });
            }
            AnimationQueue.AddAction(() =>
            {
                MapManager.BackButtonDisabled = false;
                if (popupGO.GetComponent<CanvasGroup>() != null)
                {
                    popupGO.GetComponent<CanvasGroup>().interactable = true;
                }
                if (actionAfterPopupAnimation != null)
                {
                    // The caller's after-action is delayed by 0.5 s instead of running in this
                    // queued step.
                    StartCoroutine(delayThread(0.5f, actionAfterPopupAnimation));
                }
            });
            AnimationQueue.AddAction(() =>
            {
                if (CurrentMapManager != null)
                {
                    CurrentMapManager.CurrentMapPageManager.HideMapPage();
                }
            });
            AnimationQueue.AddAction(() =>
            {
                if (_currentTutorialManager != null)
                {
                    _currentTutorialManager.DisableButtons();
                }
                // Moves the hider to sorting order 35 and, inside a level, marks the
                // CurrentAmyAnimationController for hiding and hides it.
                HiderWindow.sortingOrder = 35;
                if (CurrentLevelManager != null)
                {
                    CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController.HideRequired = true;
                    CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController.HideIt();
                }
                DoOnDialogDisplayed();
                // With a bottomGO, the full-screen script is looked up on popupGO's grandparent
                // when both parents exist; otherwise it is taken from popupGO itself.
                if (bottomGO != null && popupGO.transform.parent != null && popupGO.transform.parent.parent != null)
                {
                    ActiveFullDialog = popupGO.transform.parent.parent.GetComponent<FullScreenDialogScript>();
                }
                else
                {
                    ActiveFullDialog = popupGO.GetComponent<FullScreenDialogScript>();
                }
            });
        }

        public IEnumerator ShowGoalBanner(Level level, Action actionToBePerformedOnEnd)
        {
            // Invoke calls FadeSafeCheck by name after 5 s. The coroutine then waits one frame
            // before logging the mission start and showing the goal banner, which runs
            // actionToBePerformedOnEnd when it finishes.
            Invoke("FadeSafeCheck", 5);
            yield return null;
            sdkDLogHelper.missionStart();
            ShowSimpleBanner(SimpleBannerType.GoalBanner,
                actionToBePerformedOnEnd, true);
        }
    }
}
