/*
 * Shows the purchase, friend-help, exchange-code, competition and activities dialogs, and tears
 * down whichever dialog is active. Most show methods build a prefab through PrepareForShow and
 * route the dialog's CloseMethod to a Hide method. They then fade in the hider overlay, call
 * TriggerHider and play the popup sound. The Hide methods act only when the passed object's
 * DialogScript is the one recorded in ActiveDialog or ActiveFullDialog. They decrement
 * AtiveDialogCounter, run the stored NextAction, then destroy the object or park the prelevel
 * popup. Friend requests run as FriendsDataManager coroutines that finish through _endAction, and
 * banners are shown and hidden with timed callbacks and movement coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.EventSystem;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.Animation;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.MatchEngine.Libs.AutoMotion.Scripts;
using FendeNor.Utils;
using UnityEngine;
using UnityEngine.UI;
using FriendsDataManager = FendeNor.Amy.CoreUI.Scripts.FnfPopup.FriendsDataManager;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public partial class DialogManager : MonoBehaviour
    {
        /// <summary>
        /// Coroutine that slides the bottom panel up 10 units, and the landscape high-score panel
        /// (when given) right 10 units, over 0.1 s. Orientation changes are locked for the
        /// duration. Afterwards it re-enables orientation changes and the map back button.
        /// </summary>
        private IEnumerator LeaderBoardAnimation(Action actionBeforeLeaderBoard, GameObject bottomGO,
            GameObject landscapeHighScoreGO)
        {
            // Orientation is locked only when a UI camera exists; EnableOrientationChange at the
            // end runs either way.
            if (UiCamera != null)
                OrientationManager.DisableOrientationChange(UiCamera);

            // Waiting zero seconds still suspends the coroutine, so the slide starts on a later
            // frame than the call.
            yield return new WaitForSeconds(0.0f);

            // Both panels share this 0.1 s duration and the dialog-in easing curve.
            var animationDuration = 0.1f;
            var toPosition = bottomGO.transform.position;
            toPosition.y += 10f;
            // Started as its own coroutine so this method does not wait for the move; the
            // landscape move can begin on the same frame.
            StartCoroutine(bottomGO.transform.MoveToGlobal(toPosition, animationDuration, DialogInEasing.Evaluate));

            // The callback runs as the panels start to slide, with or without a landscape panel.
            if (actionBeforeLeaderBoard != null)
                actionBeforeLeaderBoard.Invoke();

            if (landscapeHighScoreGO != null)
            {
                toPosition = landscapeHighScoreGO.transform.position;
                toPosition.x += 10f;
                StartCoroutine(landscapeHighScoreGO.transform.MoveToGlobal(toPosition, animationDuration,
                    DialogInEasing.Evaluate));
            }

            // Waits 0.1 + 0.1 = 0.2 s, slightly past the 0.1 s moves, so both panels have settled
            // before orientation changes are allowed again.
            yield return new WaitForSeconds(animationDuration + 0.1f);
            OrientationManager.EnableOrientationChange();
            MapManager.BackButtonDisabled = false;
        }

        /// <summary>
        /// Shows the buy-lives popup for one sale package. Its top-up path goes through
        /// MoreBalanceButtonTapped with the package price, and both callbacks given there reopen
        /// this same dialog with the same three arguments.
        /// </summary>
        public void ShowBuyLivesDialog(Action<SalePackage> onButtonClicked,
            Action onCancelClicked, SalePackage salePackage)
        {
            var dialog = PrepareForShow(BuyLivesDialogPrefab);
            var displayScript = dialog.GetComponent<BuyLifeDialogScript>();
            // While a tutorial is running, its buttons are disabled so they cannot be pressed
            // under the popup.
            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.DisableButtons();
            }

            // Binds the package so the dialog script receives a parameterless action; pressing buy
            // calls onButtonClicked(salePackage).
            var btnEvt = new Action(() => { onButtonClicked(salePackage); });
            displayScript.CurrentMapManager = CurrentMapManager;
            displayScript.ArrangePopup(UiCamera, btnEvt, () =>
            {
                var jumpBtn = new Action(() =>
                {
                    ShowBuyLivesDialog(onButtonClicked, onCancelClicked, salePackage);
                });
                // jumpBtn is passed as both callbacks, so either outcome of the balance flow leads
                // back to this dialog.
                MoreBalanceButtonTapped(jumpBtn, jumpBtn, salePackage.Price);
            }, salePackage);
            // Cancel handlers and CloseMethod are added with +=, so they join any handlers already
            // on the fresh dialog script.
            displayScript.OnCancelButtonClickedEvents += onCancelClicked;
            // Closing goes through HideCurrentDialog, which keeps ActiveDialog and the counter in
            // step.
            displayScript.CloseMethod += HideCurrentDialog;
            displayScript.CurrentAudioManager = CurrentAudioManager;
            FadeInHiderWindow();
            TriggerHider();
            CurrentAudioManager.PlayPopUp();
        }

        /// <summary>
        /// Diamond and Gold types never open the booster prefab. Both open the buy-diamond dialog,
        /// whose button starts MoreBalanceButtonTapped (Diamond) or MoreGoldButtonTapped (Gold)
        /// with amount 0. In either case the return callback re-enters this method with the same
        /// type. Every other type shows the booster dialog directly.
        /// </summary>
        public void ShowBuyBoosterDialog(Action<SalePackage> onButtonClicked,
            Action onCancelClicked, SalePackage salePackage, SaleItemType type)
        {
            // The Diamond branch returns before the tutorial buttons are disabled; the Gold branch
            // returns after.
            if (type == SaleItemType.Diamond)
            {
                var btnEvt = new Action(() =>
                {
                    // Reopening passes SaleItemType.Diamond again, so the reopened call takes this
                    // same branch.
                    Action returnBack = () =>
                    {
                        ShowBuyBoosterDialog(onButtonClicked, onCancelClicked, salePackage,
                            SaleItemType.Diamond);
                    };
                    MoreBalanceButtonTapped(returnBack, returnBack, 0);
                });
                ShowBuyDiamondDialog(btnEvt);
                return;
            }

            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.DisableButtons();
            }

            if (type == SaleItemType.Gold)
            {
                var btnEvt = new Action(() =>
                {
                    Action returnBack = () =>
                    {
                        ShowBuyBoosterDialog(onButtonClicked, onCancelClicked, salePackage, type);
                    };
                    MoreGoldButtonTapped(returnBack, returnBack, 0);
                });
                ShowBuyDiamondDialog(btnEvt);
                return;
            }

            // Reached only for types other than Diamond and Gold; onButtonClicked receives the
            // package directly from the dialog script.
            var dialog = PrepareForShow(BuyBoosterDialogPrefab);
            var displayScript = dialog.GetComponent<BuyBoosterDialogScript>();
            displayScript.ArrangePopup(UiCamera, onButtonClicked, onCancelClicked, salePackage);
            displayScript.CloseMethod += HideCurrentDialog;
            displayScript.CurrentAudioManager = CurrentAudioManager;
            FadeInHiderWindow();
            TriggerHider();
            CurrentAudioManager.PlayPopUp();
        }

        /// <summary>
        /// Shows the shop variant of the booster purchase. Cancelling first calls
        /// MoreBalanceButtonTapped with no callbacks and amount 0, then onCancelClicked. Closing
        /// runs HideCurrentDialog and then a handler that also calls onCancelClicked.
        /// </summary>
        public void ShowBuyBoosterDialogForShop(Action<SalePackage> onButtonClicked,
            Action onCancelClicked, SalePackage salePackage)
        {
            var dialog = PrepareForShow(BuyBoosterDialogForShopPrefab);
            var displayScript = dialog.GetComponent<BuyBoosterDialogForShopScript>();

            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.DisableButtons();
            }

            // Adapts onCancelClicked to the CloseMethod signature; both parameters are ignored.
            var closeMethodAction = new Action<GameObject, Action>(delegate(GameObject ob, Action ac)
            {
                onCancelClicked();
            });

            var onCancelAction = new Action(() =>
            {
                MoreBalanceButtonTapped(null, null, 0);
                onCancelClicked();
            });

            displayScript.ArrangePopup(UiCamera, onButtonClicked, onCancelAction, salePackage);
            displayScript.CloseMethod += HideCurrentDialog;
            displayScript.CurrentAudioManager = CurrentAudioManager;
            // Added after HideCurrentDialog, so in a multicast invocation the dialog is torn down
            // before onCancelClicked runs.
            displayScript.CloseMethod += closeMethodAction;
            FadeInHiderWindow();
            TriggerHider();
            CurrentAudioManager.PlayPopUp();
        }

        /// <summary>
        /// Same wiring as the shop variant, but for the package prefab, with a parameterless buy
        /// callback.
        /// </summary>
        public void ShowBuyBoosterDialogForPackage(Action onButtonClicked,
            Action onCancelClicked, SalePackage salePackage)
        {
            var dialog = PrepareForShow(BuyBoosterDialogForPackagePrefab);
            var displayScript = dialog.GetComponent<BuyBoosterDialogForPackageScript>();

            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.DisableButtons();
            }

            var closeMethodAction = new Action<GameObject, Action>(delegate(GameObject ob, Action ac)
            {
                onCancelClicked();
            });

            var onCancelAction = new Action(() =>
            {
                MoreBalanceButtonTapped(null, null, 0);
                onCancelClicked();
            });

            displayScript.ArrangePopup(UiCamera, onButtonClicked, onCancelAction, salePackage);
            displayScript.CloseMethod += HideCurrentDialog;
            displayScript.CurrentAudioManager = CurrentAudioManager;
            displayScript.CloseMethod += closeMethodAction;
            FadeInHiderWindow();
            TriggerHider();
            CurrentAudioManager.PlayPopUp();
        }

        /// <summary>
        /// Tears down a banner registered in ActiveDialog. Unlike HideCurrentDialog, it keeps
        /// ActiveDialog set until NextAction and the pre-destroy hook have run. The hook is not
        /// guarded by try/catch, and there is no prelevel-popup special case.
        /// </summary>
        public void HideCurrentBanner(GameObject dialog)
        {
            // Only the dialog recorded as active is removed; any other object is left alone and
            // only a debug message is logged.
            if (ActiveDialog.Equals(dialog.GetComponent<DialogScript>()))
            {
                var nextAction = ActiveDialog.NextAction;
                AtiveDialogCounter--;
                // Fades the overlay out and updates it before NextAction, so any dialog that
                // action opens starts with the overlay already reduced.
                FadeOutHiderWindow(-1);
                TriggerHider();
                if (nextAction != null)
                {
                    nextAction();
                }

                if (dialog != null && dialog.GetComponent<DialogScript>() != null)
                    dialog.GetComponent<DialogScript>().ExecuteBeforeDestory();
                ActiveDialog = null;
                // Destroyed after a 0.1 s delay rather than immediately.
                Destroy(dialog, 0.1f);
            }
            else
            {
                LogManager.Debug(LogTags.DIALOG,
                    "DialogManager > asked to remove an uknown dialog,  is gameobject destroyed?");
            }
        }

        /// <summary>
        /// Closes the active popup. It clears ActiveDialog and decrements the counter, fades the
        /// hider and runs NextAction, then calls ExecuteBeforeDestory. Finally it destroys the
        /// object, or parks it if it is the map's reusable prelevel popup. The method parameter is
        /// not read.
        /// </summary>
        public void HideCurrentDialog(GameObject dialog, Action method = null)
        {
            if (ActiveDialog.Equals(dialog.GetComponent<DialogScript>()))
            {
                var nextAction = ActiveDialog.NextAction;
                // Cleared before NextAction runs, so a dialog opened by that action and recorded
                // as active is not wiped by this method afterwards.
                ActiveDialog = null;
                AtiveDialogCounter--;
                FadeOutHiderWindow(-1);
                TriggerHider();
                if (nextAction != null)
                {
                    nextAction();
                }

                // Errors from the pre-destroy hook are logged and do not stop the destroy or park
                // step below.
                try
                {
                    if (dialog.GetComponent<DialogScript>() != null)
                        dialog.GetComponent<DialogScript>().ExecuteBeforeDestory();
                }
                catch (Exception e)
                {
                    LogManager.Error(LogTags.DIALOG,
                        "DialogManager > Execution Error, is gameobject destroyed? Message:{0}", e);
                }

                // The prelevel popup is kept rather than destroyed. It is moved to y = 1000 and
                // its canvas raycaster is disabled, so it receives no clicks while parked.
                if (CurrentMapManager != null && dialog == CurrentMapManager.PrelevelPopup)
                {
                    var position = CurrentMapManager.PrelevelPopup.transform.position;
                    position.y = 1000;
                    CurrentMapManager.PrelevelPopup.transform.position = position;
                    if (CurrentMapManager.PrelevelPopup.GetComponent<PrelevelDialogScript>() != null)
                    {
                        CurrentMapManager.PrelevelPopup.GetComponent<PrelevelDialogScript>().PreLevelCanvas
                            .GetComponent<GraphicRaycaster>().enabled = false;
                    }
                }
                else
                {
                    Destroy(dialog, 0.1f);
                }
            }
            else
            {
                LogManager.Debug(LogTags.DIALOG,
                    "DialogManager > asked to remove an uknown dialog,  is gameobject destroyed?");
            }
        }

        /// <summary>
        /// Full-screen counterpart of HideCurrentDialog that works on ActiveFullDialog. It also
        /// re-enables tutorial buttons, sets the hider's sorting order and restarts Amy's regular
        /// animation. It does not call FadeOutHiderWindow.
        /// </summary>
        public void HideCurrentFullScreenDialog(GameObject dialog, Action method = null)
        {
            if (ActiveFullDialog.Equals(dialog.GetComponent<DialogScript>()))
            {
                // Cleared before NextAction runs, for the same reason as in HideCurrentDialog.
                var nextAction = ActiveFullDialog.NextAction;
                ActiveFullDialog = null;
                AtiveDialogCounter--;
                if (_currentTutorialManager != null)
                {
                    _currentTutorialManager.EnableButtons();
                }

                // The hider's sorting order is set to 30 whenever a full-screen dialog closes.
                HiderWindow.sortingOrder = 30;
                if (CurrentLevelManager != null)
                {
                    if (CurrentLevelManager != null)
                    {
                        // HideRequired is cleared and the controller hidden before ShowIt, so Amy
                        // is shown fresh after the full-screen dialog.
                        CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController.HideRequired = false;
                        CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController.HideIt();
                    }

                    //Amy Regular Anim
                    CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController.ShowIt();
                }

                TriggerHider();
                if (nextAction != null)
                {
                    nextAction();
                }

                try
                {
                    if (dialog.GetComponent<DialogScript>() != null)
                        dialog.GetComponent<DialogScript>().ExecuteBeforeDestory();
                }
                catch (Exception e)
                {
                    LogManager.Error(LogTags.DIALOG,
                        "DialogManager > Execution Error, is gameobject destroyed? Message:{0}", e);
                }

                if (CurrentMapManager != null && dialog == CurrentMapManager.PrelevelPopup)
                {
                    var position = CurrentMapManager.PrelevelPopup.transform.position;
                    position.y = 1000;
                    CurrentMapManager.PrelevelPopup.transform.position = position;
                    if (CurrentMapManager.PrelevelPopup.GetComponent<PrelevelDialogScript>() != null)
                    {
                        CurrentMapManager.PrelevelPopup.GetComponent<PrelevelDialogScript>().PreLevelCanvas
                            .GetComponent<GraphicRaycaster>().enabled = false;
                    }
                }
                else
                {
                    Destroy(dialog, 0.1f);
                }
            }
            else
            {
                LogManager.Debug(LogTags.DIALOG,
                    "DialogManager > asked to remove an uknown dialog,  is gameobject destroyed?");
            }
        }

        /// <summary>
        /// Removes a lightweight popup without touching ActiveDialog or the counter. It re-enables
        /// tutorial buttons and map touches, then destroys the object after 0.1 s.
        /// </summary>
        public void HidePopDialog(GameObject dialog)
        {
            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.EnableButtons();
            }

            if (CurrentMapManager != null)
            {
                CurrentMapManager.EnableAllTouches();
            }

            Destroy(dialog, 0.1f);
        }

        /// <summary>
        /// Plays the banner intro. It instantiates the tutorial animation object and starts two
        /// wait coroutines on its OnAnimationFinished component, one for each callback. It then
        /// passes two EventBus.Before callbacks: Amy's slide-in (0.3) and the overlay and
        /// active-dialog setup (0.05). isTutorial and isGameWin are not read.
        /// </summary>
        public void ShowBannerAnimation(GameObject bannerGO, Action onAnimationEnd, Action onAnimationStarted,
            bool isTutorial, bool isGameWin = false)
        {
            // AmyImage comes from the banner's DialogScript, so the banner must carry that
            // component.
            var amyGO = bannerGO.GetComponent<DialogScript>().AmyImage;

            var showAmyShowBannyTutorial = Instantiate(ShowAmyShowBannyTutorial);
            StartCoroutine(showAmyShowBannyTutorial.GetComponent<OnAnimationFinished>()
                .WaitAnimationFinished(delegate { onAnimationStarted(); }));

            StartCoroutine(showAmyShowBannyTutorial.GetComponent<OnAnimationFinished>()
                .WaitAnimationFinished(delegate { onAnimationEnd(); }));

            EventBus.Before(0.3f, delegate
            {
                //open
                amyGO.SetActive(true);
                var currentAmyPos = amyGO.transform.position;
                currentAmyPos.x = -500;
                // Amy is activated, then animated from a position with x = -500 over 0.5 s with a
                // MiniBackOut ease.
                StartCoroutine(amyGO.transform.MoveFrom(currentAmyPos, 0.5f, EaseType.MiniBackOut));
            });


            EventBus.Before(0.05f, delegate
            {
                FadeInHiderWindow(-1);
                DoOnDialogDisplayed();
                // Recording the banner here is what lets HideCurrentBanner's equality check match
                // it later.
                ActiveDialog = bannerGO.GetComponent<DialogScript>();
                TriggerHider();
            });
        }

        /// <summary>
        /// Sends lives in batches by recursion. Each call sends from index, and on success the next
        /// call starts BatchSize later, until the next offset would pass the list end. With 25
        /// friends and a BatchSize of 10, calls run at 0, 10 and 20; after 20, 30 ≥ 25 so
        /// _endAction runs. A failure in any batch ends the chain and also runs _endAction.
        /// </summary>
        public void SendLivesToFriendsWithOffset(FriendData[] friendList, int index)
        {
            StartCoroutine(
                FriendsDataManager.Instance.SendLivesToFriends(friendList, index,
                    () =>
                    {
                        if (index + FriendsDataManager.BatchSize < friendList.Length)
                            SendLivesToFriendsWithOffset(friendList, index + FriendsDataManager.BatchSize);
                        else if (_endAction != null)
                            _endAction();
                    },
                    () =>
                    {
                        if (_endAction != null)
                            _endAction();
                    }));
        }

        /// <summary>
        /// Asks the friends from index onward for lives in a single call, with no batching
        /// recursion. _endAction runs after every outcome.
        /// </summary>
        public void FriendsAskedForliveWithOffset(FriendData[] friendList, int index, Action redPointAct)
        {
            StartCoroutine(
                FriendsDataManager.Instance.AskLivesFromFriends(friendList, index,
                    (success, repliesToCommands) =>
                    {
                        if (success == BackendCallResult.SUCCESS)
                        {
                            if (repliesToCommands != null)
                            {
                                // Replies are consumed before reading _replies, and only the first
                                // reply decides whether the request succeeded.
                                repliesToCommands.ConsumeReplies();
                                CommandReply commandReply = null;
                                if (repliesToCommands._replies.Count > 0)
                                {
                                    commandReply = repliesToCommands._replies[0];
                                }

                                // On an error-free reply, a tip is shown and every friend from
                                // index to the end of the array is marked as asked. Then the
                                // red-point callback runs.
                                if (commandReply != null && commandReply.error == 0)
                                {
                                    var tips = GetTipsStringForFriendsAskedForliveWithOffset(commandReply);
                                    ShowTips(tips, null, null, false, 0.8f);
                                    for (var i = index; i < friendList.Length; i++)
                                    {
                                        FriendOffLineDataHelper.SetAskforHeartById(friendList[i].data.FacebookId);
                                    }

                                    if (redPointAct != null)
                                        redPointAct();
                                }
                            }
                        }
                        else
                        {
                            // Any non-success result shows the translated "strProb" text; a
                            // success with no replies or an error reply shows nothing.
                            ShowTips(TranslationHelper.Instance.GetTextValue("strProb"), null, null, false, 0.8f);
                        }

                        if (_endAction != null)
                            _endAction();
                    }));
        }

        /// <summary>
        /// Fetches game friends, then shows the ask-for-help dialog listing the given friends
        /// followed by the fetched ones. The loader is hidden on either result. On failure the
        /// no-connection dialog is shown instead, and its callback clears _askForHelpActiveShown
        /// and calls onCancelClicked.
        /// </summary>
        private void ShowAskForHelpDialogReal(string title, List<FriendData> tempFriendsData, HelpType mainHelpType,
            Action<FriendData[], HelpType> onSendClickHandler, Action onCancelClicked)
        {
            StartCoroutine(FriendsDataManager.Instance.GetGameFriends((status, frList) =>
            {
                BackendCaller.HideLoader();
                if (status)
                {
                    var gameFriends = new List<FriendData>();
                    foreach (var gameFriend in frList)
                    {
                        gameFriends.Add(new FriendData(gameFriend));
                    }

                    var dialog = PrepareForShow(AskForHelpDialogPrefab);
                    var displayScript = dialog.GetComponent<AskForHelpDialogScript>();
                    displayScript.CloseMethod += HideCurrentDialog;
                    // Runs after HideCurrentDialog and clears the flag, so the ask-for-help dialog
                    // can be shown again after it closes.
                    displayScript.CloseMethod += (go, ac) => { _askForHelpActiveShown = false; };
                    displayScript.OnCancelButtonClickedEvents += onCancelClicked;
                    displayScript.CurrentAudioManager = CurrentAudioManager;
                    var allFriends = new List<FriendData>();
                    allFriends.AddRange(tempFriendsData);
                    allFriends.AddRange(gameFriends);
                    // The given friends are passed alone and again at the front of the combined
                    // array, ahead of the fetched game friends.
                    displayScript.ArrangePopup(tempFriendsData.ToArray(), allFriends.ToArray(), UiCamera,
                        onSendClickHandler, title, mainHelpType);
                    ShowPopupAnimation("askforhelp", dialog, null, null, true, displayScript.ParentGO, null, null,
                        null);
                }
                else
                {
                    ShowNoConnectionDialog(() =>
                    {
                        _askForHelpActiveShown = false;
                        onCancelClicked();
                    });
                }
            }));
        }

        /// <summary>
        /// Coroutine wrapper that does all its setup in the first step, then yields once. It fades
        /// in the hider with 1 and uses the popup animation rather than TriggerHider and the popup
        /// sound.
        /// </summary>
        public IEnumerator ShowExchangeCodeDialogOnReady(Action ButtonClicked, Action onCancelClicked,
            int requiredAmount)
        {
            var dialog = PrepareForShow(ExchangeCodeDialogPrefab);
            var dialogScript = dialog.GetComponent<ExchageCodeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, ButtonClicked, onCancelClicked, requiredAmount);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            dialogScript.CurrentDialogManager = this;
            FadeInHiderWindow(1);

            ShowPopupAnimation("ShareExchangeCode", dialog, null, null, true, dialogScript.ParentGO);
            yield return null;
        }

        /// <summary>
        /// Waits the given seconds, then invokes onFinish; used to delay the competition dialog's
        /// callbacks.
        /// </summary>
        private IEnumerator delayThread(float delay, Action onFinish)
        {
            yield return new WaitForSeconds(delay);
            onFinish();
        }

        /// <summary>
        /// Opens a competition dialog as the active full-screen dialog, first closing one already
        /// open when PopupIsCompetitionDialog is set. Its two ArrangePopup callbacks defer work
        /// through delayThread and re-check winner data. The dialog stays disabled when
        /// CheckWinnerData returns true.
        /// </summary>
        private void ShowCompetitionDialog(CompetitionDialog dialogScript, Action onCancelClicked = null,
            Action onDialogInitialized = null)
        {
            if (PopupIsCompetitionDialog)
            {
                // Closing the old one first keeps ActiveFullDialog and the counter consistent
                // before this dialog takes the slot.
                HideCurrentFullScreenDialog(_activeFullDialog.gameObject);
            }

            dialogScript.CloseMethod += HideCurrentFullScreenDialog;

            dialogScript.ArrangePopup(UiCamera, onCancelClicked, delegate
            {
                // After 1 s, the dialog is disabled while the gain-game-count dialog is shown. The
                // callback then re-checks winner data and either keeps it disabled or enables it
                // again.
                StartCoroutine(delayThread(1f, () =>
                {
                    var callback = new Action(() =>
                    {
                        if (GiftPackageData.Instance.CheckWinnerData(dialogScript.DialogEnable))
                        {
                            dialogScript.DialogDisable();
                        }
                        else
                        {
                            dialogScript.DialogEnable();
                        }
                    });
                    dialogScript.DialogDisable();
                    ShowGainGameCountDialog(callback, dialogScript);
                }));
            }, delegate
            {
                // After 0.5 s, the dialog is disabled only if CheckWinnerData returns true;
                // otherwise its state is left unchanged.
                StartCoroutine(delayThread(0.5f, () =>
                {
                    if (GiftPackageData.Instance.CheckWinnerData(dialogScript.DialogEnable))
                    {
                        dialogScript.DialogDisable();
                    }
                }));
            });
            FadeInHiderWindow(1);
            // Set after the callbacks are wired, so HideCurrentFullScreenDialog, added as
            // CloseMethod, recognises this dialog.
            ActiveFullDialog = dialogScript;
            TriggerHider();
            CurrentAudioManager.PlayPopUp();
        }

        /// <summary>
        /// Builds the activities dialog as a full-screen popup that closes through
        /// HideCurrentFullScreenDialog. The dialog's onAnimCompeleted goes into the last argument
        /// of ShowFullScreenPopupAnimation; then it yields once.
        /// </summary>
        private IEnumerator ShowActivitiesDialogOnReady(Action ButtonClicked, int firstShowID, Action onCancelClicked)
        {
            var dialog = PrepareForShow(ActivitiesDialogPrefab);

            var dialogScript = dialog.GetComponent<ActivitiesDialogScript>();
            dialogScript.ArrangePopup(UiCamera, ButtonClicked, onCancelClicked, firstShowID);
            dialogScript.CloseMethod += HideCurrentFullScreenDialog;
            dialogScript.CurrentDialogManager = this;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            ShowFullScreenPopupAnimation("ShowFullScreenPopupAnimation", dialog, null, null, true,
                dialogScript.ParentGO, null, null, dialogScript.onAnimCompeleted);
            yield return null;
        }

        /// <summary>
        /// Slides the simple banner away and finishes the overlay and end action. When
        /// shouldResumeOnHide is true, the game is resumed first, which needs a current level
        /// manager. The banner is not destroyed: it is moved to (1000, 1000, 1000), its Amy image
        /// and object are deactivated, and _banner is cleared.
        /// </summary>
        public IEnumerator HideSimpleBanner(Action actionToBePerformedOnEnd = null, bool shouldResumeOnHide = true)
        {
            if (shouldResumeOnHide)
                CurrentLevelManager.CurrentLevel.CurrentBoard.CurrentGameState.ResumeGame();

            // With no banner there is nothing to animate; the overlay is faded out and the end
            // action runs at once.
            if (_banner == null)
            {
                FadeOutHiderWindow(1);
                if (actionToBePerformedOnEnd != null)
                    actionToBePerformedOnEnd();
                yield break;
            }

            const float animationDuration = 1;
            // The move target's x is 20 in portrait and 30 in landscape.
            var isPortrait = OrientationManager.IsPortrait(CurrentLevelManager.CurrentOrientationManager.UiCamera);

            //Move the dialog
            var move = _banner.transform.MoveTo(
                new Vector3(isPortrait ? 20f : 30f, 0, 0),
                animationDuration, EaseType.MiniBackIn);
            // Steps the move enumerator inside this coroutine and yields each of its values, so
            // the code below runs only after the move has finished.
            while (move != null && move.MoveNext())
            {
                yield return move.Current;
            }

            // _banner can become null during the move; in that case only the overlay is faded and
            // the end action is not run.
            if (_banner == null)
            {
                FadeOutHiderWindow(1);
            }
            else
            {
                _activeDialogCounter--;
                TriggerHider();
                // A further 0.4 s passes after the hider update before the fade-out and end
                // action.
                yield return new WaitForSeconds(0.4f);
                FadeOutHiderWindow(1);
                if (actionToBePerformedOnEnd != null)
                    actionToBePerformedOnEnd();
                _banner.transform.position = Vector3.one * 1000;
                _banner.GetComponent<SimpleDialogScript>().AmyImage.SetActive(false);
                _banner.SetActive(false);
                _banner = null;
            }
        }
    }
}
