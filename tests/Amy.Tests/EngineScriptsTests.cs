/*
 * Builds single UI scripts with Host and checks what each one does to its own objects, either at
 * once or after Host.Step moves time forward. The constructor calls Host.Reset, so objects from
 * one test don't carry into the next. The ad test works differently: AndroidJavaObject.Calls
 * records each call toward the Java side with its method, class and arguments, and the test reads
 * the last entry after each plugin call.
 */
using System.Linq;
using FendeNor.Amy.CoreUI.Scripts.Arranger;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Amy.Tests
{
    public class EngineScriptsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so this reset runs before every
        /// test.
        /// </summary>
        public EngineScriptsTests()
        {
            Host.Reset();
        }

        [Fact]
        public void MagicWandPlaysBurstAtOnceAndSmokeLater()
        {
            var wand = Host.Build<MapPage9MagicWand>();

            wand.PlayParticles();

            Assert.True(wand.Burst.isPlaying);
            Assert.False(wand.Smoke.isPlaying);
            // PlayParticles does not start the smoke itself. It starts only after time has moved
            // on, here by 0.01 seconds.
            Host.Step(0.01f);
            Assert.True(wand.Smoke.isPlaying);
        }

        [Fact]
        public void UnderLineCopiesScaleAndFontAndUnderscoresTrimmedText()
        {
            var line = Host.Build<UnderLine>();
            // Worked example: trimming "  ab c " leaves "ab c". That is four characters, counting
            // the inner space, so the underline must be four underscores.
            line.relateText.text = "  ab c ";
            line.relateText.fontSize = 30;
            line.relateText.transform.localScale = new Vector3(2, 2, 1);

            // Text, font size and scale are copied during a step, not when they are assigned, so
            // nothing is checked before Host.Step.
            Host.Step(0.1f);

            var text = line.GetComponent<Text>();
            Assert.Equal("____", text.text);
            Assert.Equal(30, text.fontSize);
            Assert.Equal(new Vector3(2, 2, 1), line.transform.localScale);
        }

        [Fact]
        public void SidePanelMovesOverlayToMapButtonAndNoneClearsIt()
        {
            var helper = Host.Build<SidePanelButtonsHelper>();
            helper.MapButtonHolder = Host.Build<SidePanelButtonScript>();
            helper.MapButtonHolder.transform.position = new Vector3(10, 5, 0);
            // With the overlay at (3,0,1) and the button at (10,5,0), the overlay keeps its own x
            // and z and takes only the button's y, giving (3,5,1).
            helper.SelectedButtonOverlay.transform.position = new Vector3(3, 0, 1);

            helper.ActivateByButtonType(SidePanelButtonType.MapButton);

            Assert.True(helper.SelectedButtonOverlay.activeSelf);
            Assert.Same(helper.MapButtonHolder.activeSprite, helper.MapButtonHolder.ButtonBaseImage.sprite);
            Assert.Equal(new Vector3(3, 5, 1), helper.SelectedButtonOverlay.transform.position);

            // None hides the overlay and puts the map button back on its inactive sprite.
            helper.ActivateByButtonType(SidePanelButtonType.None);

            Assert.False(helper.SelectedButtonOverlay.activeSelf);
            Assert.Same(helper.MapButtonHolder.deactiveSprite, helper.MapButtonHolder.ButtonBaseImage.sprite);

            // The inbox button is the one chosen, not the map button.
            helper.InboxButtonHolder = Host.Build<SidePanelButtonScript>();
            helper.InboxButtonHolder.transform.position = new Vector3(10, 9, 0);
            // Activating the map button first and the inbox button second checks that switching
            // also returns the previous button to its inactive sprite, not only that the new
            // button gets its active one.
            helper.ActivateByButtonType(SidePanelButtonType.MapButton);
            helper.ActivateByButtonType(SidePanelButtonType.InboxButton);

            Assert.Same(helper.InboxButtonHolder.activeSprite, helper.InboxButtonHolder.ButtonBaseImage.sprite);
            Assert.Same(helper.MapButtonHolder.deactiveSprite, helper.MapButtonHolder.ButtonBaseImage.sprite);
            Assert.Equal(new Vector3(3, 9, 1), helper.SelectedButtonOverlay.transform.position);
        }

        [Fact]
        public void OrientationPositionFollowsTheMainCameraOnlyWhenItFlips()
        {
            // Tagged MainCamera, the tag Unity's Camera.main looks for. At 1080x1920 the camera is
            // taller than it is wide.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.pixelWidth = 1080;
            camera.pixelHeight = 1920;
            var go = new GameObject("Arranged");
            // The object stays inactive while the component is added and its four values are set,
            // so the placement made on activation already sees them.
            go.SetActive(false);
            var arranged = go.AddComponent<SimpleOrientationPosition>();
            arranged.PortraitX = 1;
            arranged.PortraitY = 2;
            arranged.LandscapeX = 7;
            arranged.LandscapeY = 8;

            go.SetActive(true);
            Assert.Equal(new Vector3(1, 2, 0), go.transform.localPosition);

            // The position is changed by hand. A step with the same tall camera leaves it alone,
            // which shows the script moves the object only when the orientation changes.
            go.transform.localPosition = new Vector3(4, 4, 4);
            Host.Step(0.1f);
            Assert.Equal(new Vector3(4, 4, 4), go.transform.localPosition);

            // Swapping width and height makes the camera wider than tall. The next step then
            // applies the landscape pair (7,8), with z set to 0.
            camera.pixelWidth = 1920;
            camera.pixelHeight = 1080;
            Host.Step(0.1f);
            Assert.Equal(new Vector3(7, 8, 0), go.transform.localPosition);
        }

        [Fact]
        public void TestSpineStartsItsAnimation()
        {
            var scene = Host.Build<TestSpine>();
            // AnimName is set after Build but before the first step. The asserts show the
            // animation starts under that name and loops.
            scene.AnimName = "idle";

            Host.Step(0.1f);

            Assert.Equal("idle", scene.testSpine.AnimationName);
            Assert.True(scene.testSpine.loop);
        }

        [Fact]
        public void AdPluginCallsReachTheJavaClassWithTheirArguments()
        {
            var finished = false;
            var callback = new UnityAdPlugin.AndroidPluginCallback { finishAction = () => finished = true };

            // For the Video status, the second argument is the string "5". The first argument is
            // an AndroidJavaObject and the third is the callback object itself.
            UnityAdPlugin.Instance.showIntersitialByPoint(UnityAdPlugin.GameStatus.Video, callback);
            var show = AndroidJavaObject.Calls.Last();
            UnityAdPlugin.Instance.executeDelayTask(callback, 3);
            var delay = AndroidJavaObject.Calls.Last();
            // The banner position arrives as the integer 8 in the second argument, and it goes to
            // the same Java class as the interstitial call.
            UnityAdPlugin.Instance.showBannerAd(UnityAdPlugin.BannerPos.BAD_POS_BOTTOM_RIGHT);
            var banner = AndroidJavaObject.Calls.Last();

            Assert.Equal("showIntersitialAdByPoint", show.Method);
            Assert.IsType<AndroidJavaObject>(show.Args[0]);
            Assert.Equal("5", show.Args[1]);
            Assert.Same(callback, show.Args[2]);
            Assert.Equal("executeDelayTask", delay.Method);
            // executeDelayTask passes the callback and the delay through unchanged, as its only
            // two arguments.
            Assert.Equal(new object[] { callback, 3 }, delay.Args);
            Assert.Equal("showBannerAd", banner.Method);
            Assert.Equal(8, banner.Args[1]);
            Assert.Equal(show.Class, banner.Class);
            // Calling onFinish runs the finishAction that was set in the initializer.
            callback.onFinish();
            Assert.True(finished);

            // The pause, gift and exit ads hand the callback on too.
            UnityAdPlugin.Instance.showGamePauseAd(callback);
            // In these three calls the callback is the second argument rather than the third.
            Assert.Same(callback, AndroidJavaObject.Calls.Last().Args[1]);
            UnityAdPlugin.Instance.showGameGiftAd(callback);
            Assert.Same(callback, AndroidJavaObject.Calls.Last().Args[1]);
            UnityAdPlugin.Instance.showGameExitAd(callback);
            Assert.Same(callback, AndroidJavaObject.Calls.Last().Args[1]);
        }
    }
}
