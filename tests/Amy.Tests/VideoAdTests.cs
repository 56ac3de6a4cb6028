/*
 * Takes VideoAdController through a resumed countdown, a video ad that gives its reward only when
 * the plugin's callback arrives, and an interstitial that rewards at once. Boosters are read from
 * DataService, and plugin calls from AndroidJavaObject.Calls.
 */
using System.Collections.Generic;
using System.Linq;
using AggregationAdsSDK;
using FendeNor.Amy.Core.BoosterOperations;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.Amy.CoreUI.Scripts.Dialogs;
using FendeNor.MatchEngine.Libs.DataStore;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Amy.Tests
{
    public class VideoAdTests
    {
        static int Boosters(BoosterType type)
        {
            // A missing store, a value of another type, or an absent key all count as 0.
            var boosters = DataService.Instance.GetValue(DataStoreKey.Boosters) as Dictionary<BoosterType, int>;
            return boosters != null && boosters.ContainsKey(type) ? boosters[type] : 0;
        }

        [Fact]
        public void VideoAdButtonCountsDownAndRewardsWhenThePluginSaysSo()
        {
            Host.Reset();
            DataService.Instance.RemoveAllData();
            var dm = Host.Build<DialogManager>();
            dm.CurrentAudioManager = Host.Build<AudioManager>();
            dm.CustomRewardsDialogPrefab = Host.Build<SimpleDialogScript>().gameObject;
            Host.Build<UnityAdManager>();
            // UnityAdManager sends its handle's name to the Java side. The test later messages the
            // object with that name, as the plugin would.
            var handle = (string)AndroidJavaObject.Calls.Single(c => c.Method == "setHandleName").Args[0];

            // A countdown saved by an earlier run resumes on Awake, and the button comes back at its end.
            PlayerPrefs.SetInt("RemainTime_VideoAdController", 2);
            var ad = Host.Build<VideoAdController>();
            ad.dialogMgr = dm;
            ad.RewardType = BoosterType.Drill;
            ad.RewardNum = 2;
            var button = ad.GetComponent<Button>();
            Assert.False(button.enabled);
            Host.Run(2.1f);
            Assert.True(button.enabled);
            Assert.True(ad.DefaultGO.activeSelf);
            Assert.False(ad.CountDownText.gameObject.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("RemainTime_VideoAdController"));

            ad.ShowVideoAd();
            Assert.False(button.enabled);
            Assert.True(ad.ToggleGO.activeSelf);
            // 10:00:00 is 36000 seconds. After 1.05 seconds the stored value is 35999, and no
            // booster has been given yet.
            Assert.Equal("10:00:00", ad.CountDownText.text);
            var show = AndroidJavaObject.Calls.Last();
            Assert.Equal("showIntersitialAdByPoint", show.Method);
            Assert.Equal("5", show.Args[1]);
            Host.Run(1.05f);
            Assert.Equal(35999, PlayerPrefs.GetInt("RemainTime_VideoAdController"));
            Assert.Equal(0, Boosters(BoosterType.Drill));

            // The plugin's answer reaches the handle it was given.
            GameObject.Find(handle).SendMessage("AggregationVideoAdCallback", AggregationVideoAdkCallback.AggregationVideoAdCanSendReward);
            Assert.Equal(2, Boosters(BoosterType.Drill));
            Assert.NotNull(dm.ActiveDialog);

            // The interstitial shows the dialog at once, with a random booster that has an image.
            dm.HideCurrentDialog(dm.ActiveDialog.gameObject);
            ad.isRandomRewardType = true;
            ad.ShowIntersitialAd();
            Assert.NotEqual(BoosterType.PaintbrushStep2, ad.RewardType);
            // The video reward already gave 2 drills, so a drill now makes 4. Any other booster
            // shows 2.
            Assert.Equal(ad.RewardType == BoosterType.Drill ? 4 : 2, Boosters(ad.RewardType));
            Assert.NotNull(dm.ActiveDialog);
        }
    }
}
