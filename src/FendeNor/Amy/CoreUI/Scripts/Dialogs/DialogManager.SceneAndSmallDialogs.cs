using System;
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core.BoosterOperations;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.Helpers;
using FendeNor.Amy.Core.IAP;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.Amy.CoreUI.Scripts.Tweening;
using FendeNor.Common.Lib;
using FendeNor.MatchEngine.Amy.GameHandlers;
using FendeNor.MatchEngine.Libs.AutoMotion.Scripts;
using FendeNor.Utils;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The scene's objects, the prefabs, the dialog count and the hider, and the small dialogs.
    /// </summary>
    public partial class DialogManager
    {
        // One dialog may open over another, no more.
        private const int DialogSlots = 2;

        public Camera UiCamera;
        public AudioManager CurrentAudioManager;
        public LevelManager CurrentLevelManager;
        public MapManager CurrentMapManager;

        public GameObject LevelFailedDialogPrefab;
        public GameObject LevelCompleteDialogPrefab;
        public GameObject MergeDialogPrefab;
        public GameObject OutofBombCountDialogPrefab;
        public GameObject OutOfTimeDialogPrefab;
        public GameObject OutOfMovesDialogPrefab;
        public GameObject PrelevelDialogPrefab;
        public GameObject MyMessageDialogPrefab;
        public GameObject NoConnectionDialogPrefab;
        public GameObject BuyLivesDialogPrefab;
        public GameObject BuyBoosterDialogPrefab;
        public GameObject BuyBoosterDialogForShopPrefab;
        public GameObject BuyBoosterDialogForPackagePrefab;
        public GameObject BuyDiamondDialogPrefab;
        public GameObject BalanceShopDialogPrefab;
        public GameObject GoldShopDialogPrefab;
        public GameObject ExchangePrizeDialogPrefab;
        public GameObject ExchangeCodeDialogPrefab;
        public GameObject FriendListDialogPrefab;
        public GameObject ShareFriendDialogPrefab;
        public GameObject SharePrizeDialogPrefab;
        public GameObject ReloginDailogPrefab;
        public GameObject AskForHelpDialogPrefab;
        public GameObject ActivitiesDialogPrefab;
        public GameObject CompetitionDialogPrefab;
        public GameObject GainGameCountDialogPrefab;
        public GameObject DefaultDialogPrefab;
        public GameObject TipsDialogPrefab;
        public GameObject ToysCabinetDialogPrefab;
        public GameObject WeiboStarDialogPrefab;
        public GameObject StarsRewardDialogPrefab;
        public GameObject CustomRewardsDialogPrefab;
        public GameObject ShowAmyShowBannyTutorial;

        public Canvas HiderWindow;
        public AnimationCurve DialogInEasing = new AnimationCurve();
        public float PopupAnimationSeconds = 0.3f;
        public DialogScript ActiveDialog;
        public JobQueue JobQueue;

        private FullScreenDialogScript _activeFullDialog;
        private int _activeDialogCounter;
        private int _hiderFades;
        private DialogPriority _openPriority;
        private GameObject _noConnDialog;
        private GameObject _banner;
        private GameObject popup;
        private TutorialManager _currentTutorialManager;
        private bool _askForHelpActiveShown;
        private Action _endAction;

        public FullScreenDialogScript ActiveFullDialog
        {
            get { return _activeFullDialog; }
            set { _activeFullDialog = value; }
        }

        public int AtiveDialogCounter
        {
            get { return _activeDialogCounter; }
            set { _activeDialogCounter = value; }
        }

        /// <summary>
        /// The steps after a show go into the same queue as its show job.
        /// </summary>
        public JobQueue AnimationQueue
        {
            get { return JobQueue; }
        }

        private bool PopupIsCompetitionDialog
        {
            get { return _activeFullDialog != null && _activeFullDialog is CompetitionDialog; }
        }

        void Awake()
        {
            JobQueue = new JobQueue(this);
        }

        void Start()
        {
            if (CurrentLevelManager != null)
            {
                _currentTutorialManager = CurrentLevelManager.CurrentTutorialManager;
            }
        }

        /// <summary>
        /// Makes the dialog from its prefab and counts it open; it is the active dialog from now.
        /// </summary>
        public GameObject PrepareForShow(GameObject prefab)
        {
            var dialog = Instantiate(prefab);
            _activeDialogCounter++;
            ActiveDialog = dialog.GetComponent<DialogScript>();
            return dialog;
        }

        public bool IsDialogSlotAvailable()
        {
            return _activeDialogCounter < DialogSlots;
        }

        /// <summary>
        /// While dialogs are up, one does not open over a more urgent one (a lower number).
        /// </summary>
        public bool IsDialogSlotAvailable(DialogPriority priority)
        {
            if (_activeDialogCounter > 0 && _openPriority != null && _openPriority.Priority < priority.Priority)
            {
                LogManager.Debug(LogTags.DIALOG, "DialogManager > {0} gives way to priority {1}", priority.Method.Method.Name, _openPriority.Priority);
                return false;
            }
            _openPriority = priority;
            return true;
        }

        /// <summary>
        /// The show motion: a popup rises into place from below, a full-screen dialog stands at once.
        /// Taps and the back button wait for the steps queued after it.
        /// </summary>
        private IEnumerator ShowPopupAnimationAJob(string animationName, GameObject bottomGO, GameObject popupGO, bool slideIn, Action onAnimationStarted)
        {
            LogManager.Debug(LogTags.DIALOG, "DialogManager > show {0}", animationName);
            MapManager.BackButtonDisabled = true;
            if (popupGO.GetComponent<CanvasGroup>() != null)
            {
                popupGO.GetComponent<CanvasGroup>().interactable = false;
            }
            CurrentAudioManager.PlayPopUp();
            if (slideIn)
            {
                var target = popupGO.transform.position;
                popupGO.transform.position = target + Vector3.down * 10f;
                yield return popupGO.transform.MoveToGlobal(target, PopupAnimationSeconds, DialogInEasing.Evaluate);
            }
        }

        /// <summary>
        /// Fades the hider in; fades counts the fade-ins that shows still owe (the last step of a
        /// show pays one back with -1).
        /// </summary>
        public void FadeInHiderWindow(int fades = 0)
        {
            _hiderFades = Math.Max(0, _hiderFades + fades);
            HiderWindow.gameObject.SetActive(true);
        }

        /// <summary>
        /// Fades the hider out once no dialog is up and no fade-in is owed; the popups' hide is then
        /// complete.
        /// </summary>
        public void FadeOutHiderWindow(int fades = 0)
        {
            _hiderFades = Math.Max(0, _hiderFades + fades);
            if (_hiderFades == 0 && _activeDialogCounter <= 0)
            {
                HiderWindow.gameObject.SetActive(false);
                var onHideComplete = PopupAnimationManager.Instance.OnHideComplete;
                PopupAnimationManager.Instance.OnHideComplete = null;
                if (onHideComplete != null)
                {
                    onHideComplete();
                }
            }
        }

        /// <summary>
        /// The hider stands behind the dialogs while one is up.
        /// </summary>
        public void TriggerHider()
        {
            HiderWindow.gameObject.SetActive(_activeDialogCounter > 0);
        }

        /// <summary>
        /// Makes sure the hider is not left faded in with no dialog up.
        /// </summary>
        private void FadeSafeCheck()
        {
            if (_activeDialogCounter <= 0)
            {
                _hiderFades = 0;
                FadeOutHiderWindow();
            }
        }

        /// <summary>
        /// While a dialog is up the tutorial's buttons take no taps.
        /// </summary>
        private void DoOnDialogDisplayed()
        {
            if (_currentTutorialManager != null)
            {
                _currentTutorialManager.DisableButtons();
            }
        }

        public void ShowExchangePrizeDialog(int requiredAmount, Action ButtonClicked, Action onCancelClicked)
        {
            StartCoroutine(ShowExchangePrizeDialogOnReady(requiredAmount, ButtonClicked, onCancelClicked));
        }

        public void ShowExchangePrizeDialogForPackge(Dictionary<SaleItemType, int> Packge, int Count, Action ButtonClicked, Action onCancelClicked, bool isFeedback = false)
        {
            StartCoroutine(ShowExchangePrizeDialogForPackgeOnReady(Packge, Count, ButtonClicked, onCancelClicked, isFeedback));
        }

        /// <summary>
        /// The friend list from the server. With checkConnection, an offline device gets the
        /// no-connection dialog at once.
        /// </summary>
        public void ShowFriendListDialog(Action ButtonClicked, Action onCancelClicked, bool checkConnection)
        {
            if (checkConnection && !ConnectivityHelper.Instance.IsConnectedToInternet)
            {
                ShowNoConnectionDialog();
                return;
            }
            StartCoroutine(ShowFriendListDialogOnReady(0, ButtonClicked, onCancelClicked));
        }

        public void ShowSharePrizeDialog(int propType, int propId)
        {
            StartCoroutine(ShowSharePrizeDialogOnReady(propType, propId));
        }

        public void ShowReloginDialog(Action onOkClick, Action onCancelClick)
        {
            StartCoroutine(ShowReloginDialogOnReady(onOkClick, onCancelClick));
        }

        public void ShowActivitiesDialog(Action ButtonClicked, int firstShowID, Action onCancelClicked)
        {
            StartCoroutine(ShowActivitiesDialogOnReady(ButtonClicked, firstShowID, onCancelClicked));
        }

        public void ShowCompetitionDialog(Action onCancelClicked)
        {
            ShowCompetitionDialog(PrepareForShow(CompetitionDialogPrefab).GetComponent<CompetitionDialog>(), onCancelClicked);
        }

        /// <summary>
        /// Asks friends for help; while the dialog is up (or on its way) a second ask does nothing.
        /// </summary>
        public void ShowAskForHelpDialog(string title, List<FriendData> tempFriendsData, HelpType mainHelpType,
            Action<FriendData[], HelpType> onSendClickHandler, Action onCancelClicked)
        {
            if (_askForHelpActiveShown)
            {
                return;
            }
            _askForHelpActiveShown = true;
            ShowAskForHelpDialogReal(title, tempFriendsData, mainHelpType, onSendClickHandler, onCancelClicked);
        }

        /// <summary>
        /// Sends lives to the friends, 50 at a time; onEnd runs after the last batch, or after one
        /// fails.
        /// </summary>
        public void SendLivesToFriends(FriendData[] friendList, Action onEnd)
        {
            _endAction = onEnd;
            SendLivesToFriendsWithOffset(friendList, 0);
        }

        /// <summary>
        /// Asks the friends for lives; onEnd runs once the server has answered.
        /// </summary>
        public void AskFriendsForLives(FriendData[] friendList, Action redPointAct, Action onEnd)
        {
            _endAction = onEnd;
            FriendsAskedForliveWithOffset(friendList, 0, redPointAct);
        }

        private string GetTipsStringForFriendsAskedForliveWithOffset(CommandReply reply)
        {
            return TranslationHelper.Instance.GetTextValue("strAskLivesSent");
        }

        public void ShowErrorDialog(string text)
        {
            ShowWarning(text);
        }

        /// <summary>
        /// A text dialog from the prefab; OK goes on to onOkay.
        /// </summary>
        private SimpleDialogScript ShowTextDialog(GameObject prefab, string text, Action onOkay)
        {
            var dialog = PrepareForShow(prefab);
            var dialogScript = dialog.GetComponent<SimpleDialogScript>();
            dialogScript.ArrangePopup(text, UiCamera);
            dialogScript.NextAction = onOkay;
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.CurrentDialogManager = this;
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            ShowPopupAnimation("TextDialog", dialog, null, null, true, dialogScript.ParentGO);
            return dialogScript;
        }

        /// <summary>
        /// Asks the player to share the game with friends; OK shares. Either way onClose runs once
        /// it is closed.
        /// </summary>
        public void ShowShareFriendDialog(Action onShare, Action onClose)
        {
            var dialogScript = ShowTextDialog(ShareFriendDialogPrefab, TranslationHelper.Instance.GetTextValue("strShareFriend"), () =>
            {
                sdkDLogHelper.CustomEventFlow(sdkDLogHelper.EVENTID_SHARE_FRIEND, string.Empty, string.Empty, string.Empty);
                if (onShare != null)
                {
                    onShare();
                }
                if (onClose != null)
                {
                    onClose();
                }
            });
            dialogScript.OnCancelButtonClickedEvents += onClose;
        }

        /// <summary>
        /// Tells that the purchase is paid in diamonds; OK goes on to buy them.
        /// </summary>
        public void ShowBuyDiamondDialog(Action onButtonClicked)
        {
            ShowTextDialog(BuyDiamondDialogPrefab, TranslationHelper.Instance.GetTextValue("strBuyDiamond"), onButtonClicked);
        }

        /// <summary>
        /// The diamond shop.
        /// </summary>
        public void MoreBalanceButtonTapped(Action onDone, Action onCancel, int requiredAmount)
        {
            ShowShop(BalanceShopDialogPrefab, SaleItemType.Diamond, onDone, onCancel, requiredAmount);
        }

        /// <summary>
        /// The gold shop.
        /// </summary>
        public void MoreGoldButtonTapped(Action onDone, Action onCancel, int requiredAmount)
        {
            ShowShop(GoldShopDialogPrefab, SaleItemType.Gold, onDone, onCancel, requiredAmount);
        }

        /// <summary>
        /// OK buys a pack of the currency through the store: paid goes on to onDone, unpaid to
        /// onCancel, as closing the shop does.
        /// </summary>
        private void ShowShop(GameObject prefab, SaleItemType currency, Action onDone, Action onCancel, int requiredAmount)
        {
            var text = string.Format(TranslationHelper.Instance.GetTextValue("strShop"), currency, requiredAmount);
            var dialogScript = ShowTextDialog(prefab, text, () => Store.Purchase(currency + "Pack", paid =>
            {
                var next = paid ? onDone : onCancel;
                if (next != null)
                {
                    next();
                }
            }));
            dialogScript.OnCancelButtonClickedEvents += onCancel;
        }

        /// <summary>
        /// A short text. Unless kept open it closes by itself after the given seconds, on to onOkay
        /// as its OK button; its close button goes on to onCancel.
        /// </summary>
        public void ShowTips(string tips, Action onOkay, Action onCancel, bool keepOpen, float seconds)
        {
            var dialogScript = ShowTextDialog(TipsDialogPrefab, tips, onOkay);
            dialogScript.OnCancelButtonClickedEvents += onCancel;
            if (!keepOpen)
            {
                StartCoroutine(delayThread(seconds, () =>
                {
                    if (dialogScript != null)
                    {
                        dialogScript.Close(onOkay);
                    }
                }));
            }
        }

        /// <summary>
        /// Tells, over the competition dialog, how to win more games; closing it goes on to callback.
        /// </summary>
        public void ShowGainGameCountDialog(Action callback, CompetitionDialog competitionDialog)
        {
            var dialogScript = ShowTextDialog(GainGameCountDialogPrefab, TranslationHelper.Instance.GetTextValue("strGainGameCount"), callback);
            dialogScript.OnCancelButtonClickedEvents += callback;
            dialogScript.GetComponent<Canvas>().sortingOrder = competitionDialog.GetComponent<Canvas>().sortingOrder + 1;
        }

        /// <summary>
        /// Gives the player the boosters and shows what was given; the reasons go to the analytics log.
        /// </summary>
        public void ShowCustomRewardsDialog(BoosterType boosterType, int count, string itemReason, string moneyReason)
        {
            BoosterHelper.AddBoosters(boosterType, count);
            sdkDLogHelper.CustomEventFlow(sdkDLogHelper.EVENTID_ITEM_GAIN, boosterType + " x" + count, itemReason, moneyReason);
            ShowTextDialog(CustomRewardsDialogPrefab, string.Format(TranslationHelper.Instance.GetTextValue("strCustomReward"), count, boosterType), null);
        }

        /// <summary>
        /// As the out-of-time dialog: a relive re-enables the board; the back button goes to the
        /// diamond shop, and both its outcomes come back here.
        /// </summary>
        private void DelayedShowOutOfMovesDialog(Action<enumReliveType> onButtonClicked, Action onCancelClicked)
        {
            if (!IsDialogSlotAvailable())
            {
                return;
            }
            var dialog = PrepareForShow(OutOfMovesDialogPrefab);
            var dialogScript = dialog.GetComponent<OutOfTimeDialogScript>();
            dialogScript.ArrangePopup(UiCamera, () =>
            {
                if (onButtonClicked != null)
                {
                    onButtonClicked(enumReliveType.none);
                }
            }, type =>
            {
                CurrentLevelManager.CurrentLevel.CurrentBoard.IsUserInteractionEnabled = true;
                if (onButtonClicked != null)
                {
                    onButtonClicked(type);
                }
            }, onCancelClicked);
            dialogScript.CloseMethod += HideCurrentDialog;
            dialogScript.BackButtonClicked += () =>
            {
                Action returnBack = () => DelayedShowOutOfMovesDialog(onButtonClicked, onCancelClicked);
                MoreBalanceButtonTapped(returnBack, returnBack, 0);
            };
            dialogScript.CurrentAudioManager = CurrentAudioManager;
            ShowPopupAnimation("MovesRefillFromScratch", dialog, null, () =>
            {
                CurrentAudioManager.PlayLongAudioEffect(LongAudioEffectType.StingerEgsClip);
            }, true, dialogScript.ParentGO);
        }
    }
}
