/*
 * Drives a button that plays an ad, hands out a booster reward and then locks itself behind a
 * countdown that persists across restarts. The remaining seconds are stored in PlayerPrefs under a
 * key built from the GameObject name. Awake reads this value back, and the countdown callbacks
 * rewrite it. Both show methods start the countdown first, optionally pick a random reward type,
 * then request an ad through UnityAdPlugin. The video path defers the reward dialog to an action
 * registered with UnityAdManager, while the interstitial path opens the dialog at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FendeNor.Amy.Core.BoosterOperations;
using FendeNor.Amy.CoreUI.Scripts.Dialogs;


[RequireComponent(typeof(Button))]
public class VideoAdController : MonoBehaviour
{
    public Text CountDownText;
    private int remainTime;
    private Button buttonComp;
    private MapUICountdownTimer clock;
    /// <summary>
    /// Countdown length in seconds, 36000 (ten hours) by default. It is also the default that
    /// getSavedTime returns, so a stored value equal to it reads as no countdown pending.
    /// </summary>
    public int duration = 3600 * 10;
    public bool isCountingDown = true;
    public GameObject DefaultGO;
    public GameObject ToggleGO;
    public bool isRandomRewardType = false;
    public BoosterType RewardType;
    public DialogManager dialogMgr;
    public int RewardNum;

    public void Awake()
    {
        gameObject.SetActive(true);
        buttonComp = GetComponent<Button>();
        remainTime = getSavedTime();

        // Resumes a saved countdown. A stored 0, written when a countdown finishes, also differs
        // from duration, so setCountDown(0) runs in that case too.
        if (remainTime != duration)
        {
            setCountDown(remainTime);
        }
    }

    public void ShowVideoAd()
    {
        Debug.Log("Show Video Ad");

        setCountDown(duration);

        if (isRandomRewardType == true)
        {
            System.Random rd = new System.Random();
            // Next(0, 9) yields 0 to 8. Drawing PaintbrushStep2 triggers one more draw from 0 to
            // 5, which replaces it.
            RewardType = (BoosterType)rd.Next(0, 9);
            if (RewardType == BoosterType.PaintbrushStep2) //this enum instance do not have corresspond image res so skip it
            {
                RewardType = (BoosterType)rd.Next(0, 6);
            }
            Debug.Log("Reward Type: " + RewardType);
        }

        // The dialog is not shown here. It appears only when UnityAdManager invokes the stored
        // action, and dialogMgr is checked for null at that moment.
        UnityAdManager.instance.setAction(() =>
        {
            if (dialogMgr != null)
            {
                dialogMgr.ShowCustomRewardsDialog(RewardType, RewardNum,
                    sdkDLogHelper.ITEM_REASON_ACTIVITY_REWARD, sdkDLogHelper.MONEY_REASON_ACTIVITY_REWARD);
            }
        });

        // GameStatus.Video reaches Java as "5"; no callback is passed.
        UnityAdPlugin.Instance.showIntersitialByPoint(UnityAdPlugin.GameStatus.Video);
    }

    public void ShowIntersitialAd()
    {
        Debug.Log("Show Intersitial Ad");

        setCountDown(duration);

        if (isRandomRewardType == true)
        {
            System.Random rd = new System.Random();
            RewardType = (BoosterType)rd.Next(0, 9);
            if (RewardType == BoosterType.PaintbrushStep2) //this enum instance do not have corresspond image res so skip it
            {
                RewardType = (BoosterType)rd.Next(0, 6);
            }
            Debug.Log("Reward Type: " + RewardType);
        }

        // Shows the reward dialog right after the ad request, without waiting for any ad result,
        // and logs it with the free-video item reason.
        UnityAdPlugin.Instance.showIntersitialByPoint(UnityAdPlugin.GameStatus.GamePause);
        dialogMgr.ShowCustomRewardsDialog(RewardType, RewardNum, 
            sdkDLogHelper.ITEM_REASON_FREEVIDEO, sdkDLogHelper.MONEY_REASON_ACTIVITY_REWARD);

    }

    private void setCountDown(int remainT)
    {
        // With isCountingDown false nothing changes: the button stays enabled and no time is
        // saved.
        if (isCountingDown == true)
        {
            CountDownText.gameObject.SetActive(true);
            CountDownText.text = string.Empty;
            buttonComp.enabled = false;
            DefaultGO.SetActive(false);
            ToggleGO.SetActive(true);
            clock = MapUICountdownTimer.GetOrCraete(gameObject);
            // Marks the timer's GameObject to survive scene loads; Unity honours this only for
            // root objects.
            DontDestroyOnLoad(clock);
            clock.countdown = CountDownText;

            MapUICountdownTimer.Launch(clock, remainT,
                (currentTimer) =>
                {
                    // On completion this restores the button state and saves 0, which Awake later
                    // reads back.
                    buttonComp.enabled = true;
                    DefaultGO.SetActive(true);
                    ToggleGO.SetActive(false);
                    CountDownText.gameObject.SetActive(false);
                    saveTime(0);
                }, callback:
                (currentTimer) =>
                {
                    // Saves the remaining time truncated to whole seconds, so 59.7 is stored as
                    // 59.
                    saveTime((int)clock.Timer.RemainSpan.TotalSeconds);
                });
        }
    }

    private void saveTime(int remainTime)
    {
        // The key depends only on the GameObject name, so two controllers with the same name share
        // one saved countdown.
        string key = "RemainTime_" + gameObject.name;
        PlayerPrefs.SetInt(key, remainTime);
        PlayerPrefs.Save();
    }

    private int getSavedTime()
    {
        string key = "RemainTime_" + gameObject.name;
        // Returns duration when no value has been saved yet.
        return PlayerPrefs.GetInt(key, duration);
    }
}
