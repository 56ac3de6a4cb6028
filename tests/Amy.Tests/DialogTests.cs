/*
 * Drives the dialog manager through xUnit facts that assemble a minimal scene, press dialog
 * buttons and check what results: which callbacks ran and in what order, which dialog is active,
 * how many are counted open, and the effects on audio, the hider and the board. Scene rebuilds
 * that scene and clears shared static state, so each fact starts from a known base. Shown, Until
 * and Answered advance frames until a dialog's animation has finished or a server reply has
 * arrived. Log turns each callback into an entry in a list, so one equality check can confirm both
 * which callbacks ran and their order. One BackendServer fixture is shared by every fact and
 * supplies the canned replies that the friend and ranking dialogs receive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.BoosterOperations;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.IAP;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.Amy.CoreUI.Scripts.Amy;
using FendeNor.Amy.CoreUI.Scripts.Animation;
using FendeNor.Amy.CoreUI.Scripts.Dialogs;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.MatchEngine.Amy.GameHandlers;
using FendeNor.MatchEngine.Libs.DataStore;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Amy.Tests
{
    /// <summary>
    /// IClassFixture gives every fact the same BackendServer instance. xUnit constructs a new
    /// DialogTests for each fact, so the constructor and the log list are fresh each time.
    /// </summary>
    public class DialogTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// Collects the entries added by callbacks from Log. Because the list is fresh for each
        /// fact, indexes such as log[5] count only the callbacks of that fact.
        /// </summary>
        readonly List<string> log = new List<string>();
        readonly BackendServer server;

        public DialogTests(BackendServer server)
        {
            this.server = server;
            // The constructor runs before every fact, so this resets the variable each time. The
            // free-port value set inside the friend fact therefore never carries into another
            // fact.
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", server.Url);
        }

        // The scenes' objects that the dialog manager talks to, as the scene files set them; the
        // level and map managers only hold their parts here and are not started.
        static DialogManager Scene()
        {
            // Clears process-wide state that earlier facts change: stored data, friends, the
            // winner flag, Store.Paid and reachability. Without this, a fact that sets Paid = true
            // or NotReachable would change the results of the facts that follow.
            Host.Reset();
            DataService.Instance.RemoveAllData();
            GameFriendsHelper.SetFriends(null);
            GiftPackageData.Instance.HasWinnerData = false;
            Store.Paid = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // Every manager is built fresh after Host.Reset, so references held from a previous
            // Scene call are not reused here.
            var dm = Host.Build<DialogManager>();
            dm.CurrentAudioManager = Host.Build<AudioManager>();
            var lm = Host.Build<LevelManager>();
            lm.enabled = false;
            lm.CurrentLevel = new Level(1, new Board(1, 1), 20, 0);
            lm.CurrentCanvasManager = Host.Build<CanvasManager>();
            lm.CurrentCanvasManager.CurrentAmyAnimationController = Host.Build<AmyAnimationController>();
            lm.CurrentTutorialManager = Host.Build<TutorialManager>();
            lm.CurrentOrientationManager = Host.Build<OrientationManager>();
            dm.CurrentLevelManager = lm;
            var map = Host.Build<MapManager>();
            map.enabled = false;
            map.CurrentMapPageManager = Host.Build<MapPageManager>();
            // Holds a single page object. The level-result fact parents a button under this page
            // manager and checks that showing a dialog disables it.
            map.CurrentMapPageManager.MapPageDatas = new[] { new GameObject("MapPage") };
            dm.CurrentMapManager = map;
            // Advances one short step so the new objects run a frame before any dialog is
            // requested.
            Host.Step(0.01f);
            return dm;
        }

        /// <summary>
        /// The component's GameObject serves as the prefab the manager clones. The lookup for
        /// "BuyLifeDialogScript(Clone)" relies on the suffix Unity's Instantiate adds to clone
        /// names.
        /// </summary>
        static GameObject Prefab<T>() where T : Component
        {
            return Host.Build<T>().gameObject;
        }

        /// <summary>
        /// Runs half a second so the opening animation can finish, then casts the active dialog. If
        /// a dialog of another type is active the cast throws and the fact fails. If no dialog is
        /// active the result is null.
        /// </summary>
        static T Shown<T>(DialogManager dm) where T : DialogScript
        {
            Host.Run(0.5f);
            return (T)dm.ActiveDialog;
        }

        // Runs frames until the condition holds, as when a server's answer comes.
        static void Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Host.Step(1f / 30f);
                Thread.Sleep(2);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Checks both slots because some dialogs open full-screen and some do not. When the
        /// full-screen slot holds a T, that dialog is returned before the ordinary one.
        /// </summary>
        static T Answered<T>(DialogManager dm) where T : DialogScript
        {
            Until(() => dm.ActiveDialog is T || dm.ActiveFullDialog is T);
            Host.Run(0.5f);
            return dm.ActiveFullDialog as T ?? (T)dm.ActiveDialog;
        }

        /// <summary>
        /// Each call builds a new closure. Invoking it appends the entry, so the log records both
        /// which callbacks fired and in what order.
        /// </summary>
        Action Log(string entry)
        {
            return () => log.Add(entry);
        }

        [Fact]
        public void LevelResultDialogsRunTheirButtonsAndClose()
        {
            var dm = Scene();
            dm.LevelFailedDialogPrefab = Prefab<LevelFailedDialogScript>();
            dm.LevelCompleteDialogPrefab = Prefab<LevelCompletedDialog>();
            var audio = dm.CurrentAudioManager;
            var loop = audio.LongAudioEffects[(int)LongAudioEffectType.CompletionEffectLoop];
            var pageButton = new GameObject("PageButton").AddComponent<Button>();
            pageButton.transform.SetParent(dm.CurrentMapManager.CurrentMapPageManager.transform);

            // The three actions map in order to next, goal and cancel; the goal button below
            // should run only the second.
            dm.ShowLevelCompletedDialog(Log("next"), Log("goal"), Log("cancel"));
            var completed = Shown<LevelCompletedDialog>(dm);
            // Showing the completed dialog starts the completion loop on the long audio source.
            Assert.Same(loop, audio.LongAudioSource.clip);
            Assert.True(audio.LongAudioSource.isPlaying);
            Assert.True(dm.HiderWindow.gameObject.activeSelf);
            // Showing the dialog makes the map page's buttons non-interactable.
            Assert.False(pageButton.interactable);
            completed.GoalButton.onClick.Invoke();
            Assert.Equal(new[] { "goal" }, log);
            // Closing returns the counter to zero and lowers the hider in the same call, before
            // any further frame runs.
            Assert.Equal(0, dm.AtiveDialogCounter);
            Assert.False(dm.HiderWindow.gameObject.activeSelf);
            Host.Run(0.2f);
            // Unity's overloaded == treats a destroyed object as null, so this shows the dialog is
            // destroyed within 0.2 s of closing.
            Assert.True(completed == null);

            dm.ShowLevelFailedDialog(Log("retry"), Log("goal"), Log("cancel"));
            var failed = Shown<LevelFailedDialogScript>(dm);
            // The failed dialog's showing stops the completion loop that the earlier dialog
            // started.
            Assert.False(audio.LongAudioSource.isPlaying);
            Assert.Equal("Level Failed Idle", failed.LevelFailedAnimator.state);
            Assert.False(failed.ChestButton.enabled);
            // The expected log is goal, retry, cancel, so the standard button runs the first
            // action and the close button runs the third.
            failed.StandartButton.onClick.Invoke();
            dm.ShowLevelFailedDialog(Log("retry"), Log("goal"), Log("cancel"));
            Shown<LevelFailedDialogScript>(dm).CloseButton.onClick.Invoke();
            Assert.Equal(new[] { "goal", "retry", "cancel" }, log);
        }

        [Fact]
        public void ReliveDialogsReportTheChoiceAndComeBackFromTheShop()
        {
            var dm = Scene();
            // The out-of-moves and out-of-time slots share OutOfTimeDialogScript, so one script
            // type handles both flows.
            dm.OutOfMovesDialogPrefab = Prefab<OutOfTimeDialogScript>();
            dm.OutOfTimeDialogPrefab = Prefab<OutOfTimeDialogScript>();
            dm.OutofBombCountDialogPrefab = Prefab<OutOfBombCountDialogScript>();
            dm.BalanceShopDialogPrefab = Prefab<SimpleDialogScript>();
            dm.ShowAmyShowBannyTutorial.AddComponent<OnAnimationFinished>();
            var board = dm.CurrentLevelManager.CurrentLevel.CurrentBoard;
            var relives = new List<enumReliveType>();

            // Interaction is turned off first so the check after the video choice proves the
            // dialog turned it back on.
            board.IsUserInteractionEnabled = false;
            dm.ShowOutOfMovesDialog(relives.Add, Log("cancel"));
            Host.Step(0.2f);
            // After 0.2 s nothing is counted yet, so this dialog opens later than the others.
            // Shown then runs another half second before reading it.
            Assert.Equal(0, dm.AtiveDialogCounter);
            Shown<OutOfTimeDialogScript>(dm).VideoButton.onClick.Invoke();
            Assert.Equal(new[] { enumReliveType.videoType }, relives);
            Assert.True(board.IsUserInteractionEnabled);

            // Back leads to the shop; an unpaid purchase and a closed shop both come back here.
            dm.ShowOutOfTimeDialog(relives.Add, Log("cancel"));
            var outOfTime = Shown<OutOfTimeDialogScript>(dm);
            outOfTime.BackButton.onClick.Invoke();
            Shown<SimpleDialogScript>(dm).OkButton.onClick.Invoke();
            var again = Shown<OutOfTimeDialogScript>(dm);
            // Coming back from the shop builds a new dialog instance rather than reshowing the one
            // that opened the shop.
            Assert.NotSame(outOfTime, again);
            again.BackButton.onClick.Invoke();
            Shown<SimpleDialogScript>(dm).CloseButton.onClick.Invoke();
            // This is the third out-of-time instance: after the shop's close button it comes back
            // once more and offers the share choice.
            Shown<OutOfTimeDialogScript>(dm).ShareButton.onClick.Invoke();
            Assert.Equal(enumReliveType.shareType, relives[1]);
            // The log being empty shows that neither shop round trip nor either relive choice
            // called the cancel action.
            Assert.Empty(log);

            // The bomb dialog's banner comes 1.5 s after it shows; its end plays the stinger.
            board.IsUserInteractionEnabled = false;
            dm.ShowOutOfBombCountDialog(relives.Add, Log("cancel"));
            var bomb = Shown<OutOfBombCountDialogScript>(dm);
            var audio = dm.CurrentAudioManager.LongAudioSource;
            // The clip and Amy's image are cleared by hand so the later checks pass only if the
            // banner's end sets both again.
            audio.clip = null;
            bomb.AmyImage.SetActive(false);
            Host.Run(1.5f);
            // By this point 2 s have run since the dialog was requested, and the long audio clip
            // is still empty.
            Assert.Null(audio.clip);
            Host.Run(1f);
            Assert.True(bomb.AmyImage.activeSelf);
            Assert.Same(dm.CurrentAudioManager.LongAudioEffects[(int)LongAudioEffectType.StingerEgsClip], audio.clip);
            bomb.OkButton.onClick.Invoke();
            // The OK button reports enumReliveType.none as the choice, as the third entry after
            // video and share, and restores interaction.
            Assert.Equal(enumReliveType.none, relives[2]);
            Assert.True(board.IsUserInteractionEnabled);
        }

        // The prelevel prefab: its score panel and Facebook helper sit inside it.
        static GameObject PrelevelPrefab()
        {
            var prelevel = Host.Build<PrelevelDialogScript>();
            prelevel.HighScorePanel = Host.Build<HighScorePanel>();
            prelevel.HighScorePanel.transform.SetParent(prelevel.transform);
            prelevel.FacebookConnectHelper = prelevel.gameObject.AddComponent<FacebookConnectHelper>();
            // The raycaster is added here so the slot fact can check that parking the popup
            // disables it.
            prelevel.PreLevelCanvas.gameObject.AddComponent<GraphicRaycaster>();
            return prelevel.gameObject;
        }

        [Fact]
        public void PrelevelShowsTheLevelAndStartsOrCloses()
        {
            var dm = Scene();
            dm.PrelevelDialogPrefab = PrelevelPrefab();
            // The store says two stars were won on level 7, so the three star objects read on, on,
            // off.
            DataService.Instance.SetValue(DataStoreKey.UserLevelData, new Dictionary<int, UserLevelData> { { 7, new UserLevelData { StarsWon = 2 } } });
            // Only two friends are given for level 7, so the third score text stays empty. Each
            // filled text reads the name, a space, then the score.
            GameFriendsHelper.SetFriendsCellDataByLevel(7, new List<FriendCellData>
            {
                new FriendCellData("Anna", "1001", 5400, ""), new FriendCellData("Ben", "1002", 3100, "")
            });
            var level = new Level(7, new Board(1, 1), 20, 0);

            dm.ShowPrelevelDialog(level, Log("start"), Log("close"));
            // Read without running any frames, so the prelevel dialog is active as soon as the
            // call returns.
            var prelevel = (PrelevelDialogScript)dm.ActiveDialog;
            Assert.Equal("7", prelevel.LevelText.text);
            Assert.Equal(new[] { true, true, false }, prelevel.Stars.Select(s => s.activeSelf));
            Assert.Equal(new[] { "Anna 5400", "Ben 3100", "" }, prelevel.HighScorePanel.ScoreTexts.Select(t => t.text));
            Host.Run(0.2f);
            // At 0.2 s the canvas group still refuses taps; by 0.5 s it accepts them.
            Assert.False(prelevel.GetComponent<CanvasGroup>().interactable);
            Host.Run(0.3f);
            Assert.True(prelevel.GetComponent<CanvasGroup>().interactable);
            prelevel.OkButton.onClick.Invoke();
            Assert.Equal(new[] { "start" }, log);

            dm.ShowPrelevelDialog(level, Log("start"), Log("close"));
            Shown<PrelevelDialogScript>(dm).CloseButton.onClick.Invoke();
            Assert.Equal(new[] { "start", "close" }, log);
            // The close action ran and the counter is back to zero, so no prelevel dialog is left
            // counted.
            Assert.Equal(0, dm.AtiveDialogCounter);
        }

        [Fact]
        public void ShopDialogsBuyOrGoToTheirShopsAndComeBack()
        {
            var dm = Scene();
            dm.BuyLivesDialogPrefab = Prefab<BuyLifeDialogScript>();
            dm.BuyBoosterDialogPrefab = Prefab<BuyBoosterDialogScript>();
            dm.BuyBoosterDialogForShopPrefab = Prefab<BuyBoosterDialogForShopScript>();
            dm.BuyBoosterDialogForPackagePrefab = Prefab<BuyBoosterDialogForPackageScript>();
            dm.LevelFailedDialogPrefab = Prefab<LevelFailedDialogScript>();
            dm.BuyDiamondDialogPrefab = Prefab<SimpleDialogScript>();
            dm.BalanceShopDialogPrefab = Prefab<SimpleDialogScript>();
            dm.GoldShopDialogPrefab = Prefab<SimpleDialogScript>();
            // Price 40 is the value compared with the balance in the lives checks below.
            var package = new SalePackage { ItemType = SaleItemType.Tnt, Amount = 3, Price = 40 };
            var bought = new List<SalePackage>();

            // Lives: bought when the balance covers the price, else the shop, unpaid back here.
            BalanceHelper.SetBalance(40, false);
            dm.ShowBuyLivesDialog(bought.Add, Log("cancel"), package);
            var lives = (BuyLifeDialogScript)dm.ActiveDialog;
            Assert.Equal("40", lives.PriceText.text);
            lives.OkButton.onClick.Invoke();
            // A balance of 39 falls one short of the price, so OK opens the balance shop instead
            // of buying.
            BalanceHelper.SetBalance(39, false);
            dm.ShowBuyLivesDialog(bought.Add, Log("lives closed"), package);
            dm.ActiveDialog.OkButton.onClick.Invoke();
            Shown<SimpleDialogScript>(dm).OkButton.onClick.Invoke();
            // The lives dialog stays in the scene while the shop shows. After the unpaid OK it is
            // again the only dialog counted.
            Assert.NotNull(GameObject.Find("BuyLifeDialogScript(Clone)"));
            Assert.Equal(1, dm.AtiveDialogCounter);
            Shown<BuyLifeDialogScript>(dm).CloseButton.onClick.Invoke();
            Assert.Equal(0, dm.AtiveDialogCounter);
            // Only the second dialog's cancel appears, because the first dialog completed a
            // purchase and never cancelled.
            Assert.Equal(new[] { "lives closed" }, log);
            log.Clear();
            // Only the purchase made with the balance of 40 reached the bought callback.
            Assert.Same(package, Assert.Single(bought));
            bought.Clear();

            dm.ShowBuyBoosterDialog(bought.Add, Log("cancel"), package, SaleItemType.Tnt);
            var booster = Shown<BuyBoosterDialogScript>(dm);
            // The info text is built as item type, " x", amount, ": ", price, which gives "Tnt x3:
            // 40" for this package.
            Assert.Equal("Tnt x3: 40", booster.InfoText.text);
            booster.OkButton.onClick.Invoke();
            Assert.Same(package, Assert.Single(bought));

            // Diamonds go through the diamond dialog to the shop, unpaid back to that dialog.
            dm.ShowBuyBoosterDialog(bought.Add, Log("cancel"), package, SaleItemType.Diamond);
            var diamond = Shown<SimpleDialogScript>(dm);
            diamond.OkButton.onClick.Invoke();
            var shop = Shown<SimpleDialogScript>(dm);
            Assert.Contains("Diamond", shop.ContentText.text);
            shop.OkButton.onClick.Invoke();
            var back = Shown<SimpleDialogScript>(dm);
            // The dialog that comes back shows the same text as the diamond dialog that opened the
            // shop.
            Assert.Equal(diamond.ContentText.text, back.ContentText.text);

            // A paid purchase, which only a test may set up, comes back too.
            Store.Paid = true;
            back.OkButton.onClick.Invoke();
            // With Paid set, this OK returns to the diamond dialog in the same way as the unpaid
            // path.
            Shown<SimpleDialogScript>(dm).OkButton.onClick.Invoke();
            var paidBack = Shown<SimpleDialogScript>(dm);
            Assert.Equal(diamond.ContentText.text, paidBack.ContentText.text);
            paidBack.CloseButton.onClick.Invoke();
            // The gold item type leads to the gold shop, whose text names gold.
            dm.ShowBuyBoosterDialog(bought.Add, Log("cancel"), package, SaleItemType.Gold);
            Shown<SimpleDialogScript>(dm).OkButton.onClick.Invoke();
            var goldShop = Shown<SimpleDialogScript>(dm);
            Assert.Contains("Gold", goldShop.ContentText.text);
            goldShop.OkButton.onClick.Invoke();
            Shown<SimpleDialogScript>(dm).CloseButton.onClick.Invoke();
            Assert.Equal(0, dm.AtiveDialogCounter);
            // Null callbacks are accepted here, and with the counter at zero the dialog still
            // opens.
            dm.ShowLevelFailedDialog(null, null, null);
            Assert.NotNull(Shown<LevelFailedDialogScript>(dm));
            dm.ActiveDialog.CloseButton.onClick.Invoke();

            // The shop variant reports a cancel on any close and opens the diamond shop on cancel.
            dm.ShowBuyBoosterDialogForShop(bought.Add, Log("cancel"), package);
            Shown<BuyBoosterDialogForShopScript>(dm).CloseButton.onClick.Invoke();
            // The log was cleared after the lives check, so both entries since then must be
            // cancels.
            Assert.Equal(new[] { "cancel", "cancel" }, log);
            Assert.Contains("Diamond", Shown<SimpleDialogScript>(dm).ContentText.text);
            dm.ShowBuyBoosterDialogForPackage(Log("package"), Log("cancel"), package);
            Shown<BuyBoosterDialogForPackageScript>(dm).OkButton.onClick.Invoke();
            // The package dialog's OK runs its first action, which lands after the two cancels.
            Assert.Equal("package", log[2]);
        }

        [Fact]
        public void FriendDialogsComeFromTheServer()
        {
            var dm = Scene();
            dm.FriendListDialogPrefab = Prefab<FriendListDialogScript>();
            dm.ShareFriendDialogPrefab = Prefab<SimpleDialogScript>();
            dm.DefaultDialogPrefab = Prefab<SimpleDialogScript>();
            dm.NoConnectionDialogPrefab = Prefab<NoConnectionDialog>();
            dm.AskForHelpDialogPrefab = Prefab<AskForHelpDialogScript>();
            dm.TipsDialogPrefab = Prefab<SimpleDialogScript>();
            // The canned reply answers both request names used below. The friend list comes back
            // in the order given, with two friends.
            server.Serve(@"{'request_send': {'error': 0}, 'game_friends': {'error': 0, 'result': [
                {'facebook_id': '1001', 'name': 'Anna', 'level': 3}, {'facebook_id': '1002', 'name': 'Ben', 'level': 5}]}}");

            // The list, and adding a friend through the share dialog, which comes back to it.
            dm.ShowFriendListDialog(null, Log("closed"), true);
            var list = Answered<FriendListDialogScript>(dm);
            // Friend names are joined by newlines in the order the server returned them.
            Assert.Equal("Anna\nBen", list.FriendsText.text);
            list.OkButton.onClick.Invoke();
            Answered<SimpleDialogScript>(dm).CloseButton.onClick.Invoke();
            // Closing the share dialog brings back a new friend list instance.
            Assert.NotSame(list, Answered<FriendListDialogScript>(dm));
            // The list is read from the full-screen slot, which is where the friend list opens.
            dm.ActiveFullDialog.CloseButton.onClick.Invoke();
            Assert.Equal(new[] { "closed" }, log);

            // Asked for help, the given friends and the game friends are listed; OK sends to them.
            var zoe = new FriendData(new GameFriend { Name = "Zoe", FacebookId = "9" });
            FriendData[] sent = null;
            dm.ShowAskForHelpDialog("Help!", new List<FriendData> { zoe }, HelpType.AskLife, (friends, type) => sent = friends, null);
            // This second request comes while the first dialog is up. The title shows the first
            // request's text, so the second is not what appears.
            dm.ShowAskForHelpDialog("Again", new List<FriendData>(), HelpType.AskLife, null, null);
            var ask = Answered<AskForHelpDialogScript>(dm);
            Assert.Equal("Help!", ask.TitleText.text);
            // Friends passed in are listed before the game friends from the server.
            Assert.Equal("Zoe\nAnna\nBen", ask.FriendsText.text);
            ask.OkButton.onClick.Invoke();
            // Three friends are sent: the one passed in plus the two from the server.
            Assert.Equal(3, sent.Length);

            // Lives go out 50 friends at a time; asking friends for lives shows a tip and marks
            // each asked friend.
            var many = Enumerable.Range(0, 120).Select(i => new FriendData(new GameFriend { FacebookId = "f" + i })).ToArray();
            var before = server.Requests("request_send").Count;
            dm.SendLivesToFriends(many, Log("sent"));
            Until(() => log.Contains("sent"));
            Assert.Equal(before + 3, server.Requests("request_send").Count);
            dm.AskFriendsForLives(many.Take(2).ToArray(), Log("dot"), Log("asked"));
            Until(() => log.Contains("asked"));
            Assert.Equal("Your friends have been asked for lives.", Shown<SimpleDialogScript>(dm).ContentText.text);
            Host.Run(0.5f);
            // Each asked friend is stored under its FacebookId, so two asked friends give the keys
            // f0 and f1.
            var asked = (Dictionary<string, FriendOffLine>)DataService.Instance.GetValue(DataStoreKey.OffLineFriendData);
            Assert.Equal(new[] { "f0", "f1" }, asked.Keys);
            // The dot action runs before the asked action, and both run after the lives callback.
            Assert.Equal(new[] { "closed", "sent", "dot", "asked" }, log);

            // An error reply gets the network error dialog; no server, the no-connection dialog.
            server.Serve("{'game_friends': {'error': 5}}");
            dm.ShowFriendListDialog(null, null, true);
            Assert.Equal("The network failed. Please try again later.", Answered<SimpleDialogScript>(dm).ContentText.text);
            // Points the backend URL at a port with no listener and marks the device offline. With
            // false as the last argument, the no-connection dialog appears.
            Environment.SetEnvironmentVariable("AMY_BACKEND_URL", "http://127.0.0.1:" + BackendServer.FreePort() + "/");
            Application.internetReachability = NetworkReachability.NotReachable;
            dm.ShowFriendListDialog(null, null, false);
            Answered<NoConnectionDialog>(dm);
        }

        [Fact]
        public void RankingsAndRewardDialogsShowWhatTheyAreGiven()
        {
            var dm = Scene();
            dm.WeiboStarDialogPrefab = Prefab<WeiboStarDialogScript>();
            dm.StarsRewardDialogPrefab = Prefab<StarsRewardDialogScript>();
            dm.ToysCabinetDialogPrefab = Prefab<ToysCabinetDialogScript>();
            dm.CompetitionDialogPrefab = Prefab<CompetitionDialog>();
            dm.GainGameCountDialogPrefab = Prefab<SimpleDialogScript>();
            dm.ExchangePrizeDialogPrefab = Prefab<ExchagePrizeDialogScript>();
            dm.ExchangeCodeDialogPrefab = Prefab<ExchageCodeDialogScript>();
            dm.SharePrizeDialogPrefab = Prefab<SharePrizeDialogScript>();
            dm.CustomRewardsDialogPrefab = Prefab<SimpleDialogScript>();
            server.Serve(@"{'global_leaderboard': {'error': 0, 'result': [
                {'facebook_id': '1001', 'name': 'Anna', 'score': 98000}, {'facebook_id': '1003', 'name': 'Cleo', 'score': 71000}]}}");

            // The OnReady methods return enumerators, so they are started as coroutines on the
            // manager itself.
            dm.StartCoroutine(dm.ShowWeiboStarDialogOnReady(null, Log("ranked"), 0));
            var ranking = Answered<WeiboStarDialogScript>(dm);
            // Each line reads rank, a dot, name and score, numbered from 1 in the order served.
            Assert.Equal("1. Anna 98000\n2. Cleo 71000", ranking.RankingText.text);
            ranking.CloseButton.onClick.Invoke();

            dm.ShowStarsRewardDialog();
            var reward = Shown<StarsRewardDialogScript>(dm);
            reward.OkButton.onClick.Invoke();
            // Pressing OK shows the claimed mark on the reward dialog.
            Assert.True(reward.ClaimedMark.activeSelf);
            reward.CloseButton.onClick.Invoke();

            // The toys cabinet opens from level 10 on.
            dm.StartCoroutine(dm.ShowToysCabinetDialogOnReady(null, Log("toys"), 0));
            // The stored data was cleared, so no max map level is set. Nothing opens, and the log
            // confirms this call never ran its action.
            Assert.Equal(0, dm.AtiveDialogCounter);
            DataService.Instance.SetValue(DataStoreKey.MaxMapLevel, 10);
            // Closing the cabinet opens the competition, which stays the active full-screen dialog.
            dm.StartCoroutine(dm.ShowToysCabinetDialogOnReady(null, () =>
            {
                log.Add("toys");
                dm.ShowCompetitionDialog(Log("competition"));
            }, 0));
            var toys = Shown<ToysCabinetDialogScript>(dm);
            // With level 10 reached, the cabinet's toy list holds a single entry.
            Assert.Equal(1, toys.ToyList.transform.childCount);
            toys.CloseButton.onClick.Invoke();

            // Asking for games, the competition takes no taps until the game count dialog closes,
            // and a win waiting to be told keeps it off a while longer.
            var competition = Shown<CompetitionDialog>(dm);
            // The competition opens from inside the cabinet's close action and takes the
            // full-screen slot.
            Assert.Same(competition, dm.ActiveFullDialog);
            Host.Run(0.1f);
            // The winner flag is set before the tap, which is what keeps the competition blocked
            // after the game count dialog closes.
            GiftPackageData.Instance.HasWinnerData = true;
            competition.GameCountButton.onClick.Invoke();
            Host.Run(1.5f);
            Assert.False(competition.GetComponent<CanvasGroup>().interactable);
            ((SimpleDialogScript)dm.ActiveDialog).OkButton.onClick.Invoke();
            Assert.False(competition.GetComponent<CanvasGroup>().interactable);
            // Taps come back between 0 and 3.1 s after the game count dialog closes.
            Host.Run(3.1f);
            Assert.True(competition.GetComponent<CanvasGroup>().interactable);
            competition.CloseButton.onClick.Invoke();

            var prize = new Dictionary<SaleItemType, int> { { SaleItemType.Tnt, 2 } };
            dm.ShowExchangePrizeDialogForPackge(prize, 3, Log("exchange"), null, true);
            var feedback = Shown<ExchagePrizeDialogScript>(dm);
            // Passing true as the last argument gives the feedback title.
            Assert.Equal("Feedback", feedback.TitleHolder_TitleText.text);
            feedback.OkButton.onClick.Invoke();
            dm.ShowExchangePrizeDialogForPackge(prize, 3, Log("exchange"), null);
            // The name text joins the count 3 with the prize pairs, giving "3 x (Tnt x2)".
            Assert.Equal("3 x (Tnt x2)", Shown<ExchagePrizeDialogScript>(dm).myname.text);
            dm.ActiveDialog.OkButton.onClick.Invoke();
            dm.StartCoroutine(dm.ShowExchangeCodeDialogOnReady(Log("code"), null, 5));
            // The amount passed to the coroutine is shown as text.
            Assert.Equal("5", Shown<ExchageCodeDialogScript>(dm).AmountText.text);
            dm.ActiveDialog.OkButton.onClick.Invoke();
            dm.ShowSharePrizeDialog((int)SaleItemType.Tnt, 4);
            var share = Shown<SharePrizeDialogScript>(dm);
            // The prize text is the item type's name, " #", and the number passed in.
            Assert.Equal("Tnt #4", share.PrizeText.text);
            share.OkButton.onClick.Invoke();
            Host.Run(0.2f);
            Assert.True(share == null);
            // Every action in this fact has run exactly once, in order, except exchange, which ran
            // for both prize dialogs.
            Assert.Equal(new[] { "ranked", "toys", "competition", "exchange", "exchange", "code" }, log);

            // The stored data was cleared at the start, so a grant of 2 Tnt leaves the Boosters
            // entry at exactly 2.
            dm.ShowCustomRewardsDialog(BoosterType.Tnt, 2, sdkDLogHelper.ITEM_REASON_FREEVIDEO, sdkDLogHelper.MONEY_REASON_ACTIVITY_REWARD);
            Assert.Equal(2, ((Dictionary<BoosterType, int>)DataService.Instance.GetValue(DataStoreKey.Boosters))[BoosterType.Tnt]);
        }

        [Fact]
        public void NoticesShowTheirTextsAndRunTheirActions()
        {
            var dm = Scene();
            dm.NoConnectionDialogPrefab = Prefab<NoConnectionDialog>();
            dm.MergeDialogPrefab = Prefab<MergeDialog>();
            dm.ReloginDailogPrefab = Prefab<ReloginDailogScript>();
            dm.MyMessageDialogPrefab = Prefab<MyMessageDialogScript>();
            dm.DefaultDialogPrefab = Prefab<SimpleDialogScript>();
            dm.TipsDialogPrefab = Prefab<SimpleDialogScript>();

            // Online no dialog comes; offline one comes at a time (the merge asks for it too), and
            // closing it runs afterClose.
            dm.ShowNoConnectionDialog(Log("online"));
            Assert.Equal(0, dm.AtiveDialogCounter);
            Application.internetReachability = NetworkReachability.NotReachable;
            dm.ShowNoConnectionDialog(Log("after"));
            // The merge request arrives while offline, and the counter stays at 1. Its action is
            // not logged until the later online merge.
            dm.ShowMergeDialog(0, 3, Log("merge"));
            Assert.Equal(1, dm.AtiveDialogCounter);
            Shown<NoConnectionDialog>(dm).OkButton.onClick.Invoke();
            Assert.Equal(new[] { "online", "after" }, log);
            Assert.Equal(0, dm.AtiveDialogCounter);

            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            // 86400 * 365 is 31,536,000 seconds. The expected text turns that value into a
            // calendar date and shows the day count of 3.
            dm.ShowMergeDialog(86400 * 365, 3, Log("merge"));
            var merge = Shown<MergeDialog>(dm);
            Assert.Equal("Your accounts merge in 3 days, on 1971-01-01.", merge.InfoText.text);
            merge.OkButton.onClick.Invoke();
            dm.ShowReloginDialog(Log("relogin"), Log("stay"));
            // Closing the relogin dialog runs its second action, stay.
            Shown<ReloginDailogScript>(dm).CloseButton.onClick.Invoke();
            dm.ShowMyMessageDialog(Log("messages"));
            Shown<MyMessageDialogScript>(dm).CloseButton.onClick.Invoke();
            Assert.Equal(new[] { "online", "after", "merge", "stay", "messages" }, log);

            // An error text shows in the default dialog; tips close by themselves.
            dm.ShowErrorDialog("Oops");
            var error = Shown<SimpleDialogScript>(dm);
            Assert.Equal("Oops", error.ContentText.text);
            error.OkButton.onClick.Invoke();
            Host.Run(0.2f);
            // Pressing OK on the error dialog destroys it within 0.2 s.
            Assert.True(error == null);
            Assert.Equal(0, dm.AtiveDialogCounter);
            // The tip is set to last 0.8 s. Shown runs 0.5 s and a further 0.5 s follows, so 1.0 s
            // has passed when the checks run.
            dm.ShowTips("Tip", Log("tip"), null, false, 0.8f);
            Assert.Equal("Tip", Shown<SimpleDialogScript>(dm).ContentText.text);
            Assert.Equal(1, dm.AtiveDialogCounter);
            Host.Run(0.5f);
            // Five entries come before it, so the tip's action is the sixth and lands at index 5.
            Assert.Equal("tip", log[5]);
            Assert.Equal(0, dm.AtiveDialogCounter);
        }

        [Fact]
        public void BannersShowAndHideResumingTheGame()
        {
            var dm = Scene();
            // The highlight banner script is built on its own. The banner checks read its Banners
            // list and SkipButton directly.
            var highlight = Host.Build<SimpleBannerAnimationScript>();
            highlight.gameObject.name = "HighlightAnimation";
            var state = dm.CurrentLevelManager.CurrentLevel.CurrentBoard.CurrentGameState;
            var audio = dm.CurrentAudioManager;

            // The game is paused before the banner so the later check shows the goal banner
            // resumed it.
            state.IsPaused = true;
            dm.StartCoroutine(dm.ShowGoalBanner(dm.CurrentLevelManager.CurrentLevel, Log("goal")));
            Host.Step(0.01f);
            Assert.True(highlight.Banners[0].activeSelf);
            // The alert sound starts on the banner's first frame; the slide-up clip replaces it by
            // 2.1 s.
            Assert.Same(audio.ShortAudioEffects[(int)ShortAudioEffectType.AlertCome], audio.ShortAudioSource.clip);
            Host.Run(2.1f);
            Assert.False(highlight.Banners[0].activeSelf);
            Assert.Same(audio.ShortAudioEffects[(int)ShortAudioEffectType.GoalSlideUpClip], audio.ShortAudioSource.clip);
            Assert.False(state.IsPaused);
            Assert.Equal(new[] { "goal" }, log);
            // The hider is not left up with no dialog: 5 s after the goal banner it goes.
            Assert.True(dm.HiderWindow.gameObject.activeSelf);
            Host.Run(3f);
            // At 2.1 s the hider is still up; by 5.1 s it has dropped.
            Assert.False(dm.HiderWindow.gameObject.activeSelf);

            // A tap skips a banner that can be skipped; this one leaves the game paused.
            state.IsPaused = true;
            // The banner is shown with false as the last argument. The game stays paused after the
            // skip.
            dm.ShowSimpleBanner(SimpleBannerType.WinBanner, Log("win"), false);
            highlight.SkipButton.onClick.Invoke();
            Host.Step(0.05f);
            // The win banner uses the second banner object, and the skip hides it within 0.05 s.
            Assert.False(highlight.Banners[1].activeSelf);
            Assert.True(state.IsPaused);
            Assert.Equal(new[] { "goal", "win" }, log);
            log.Clear();

            // A banner animation on a dialog: started and ended with Amy's animation, closed with
            // HideCurrentBanner.
            dm.ShowAmyShowBannyTutorial.AddComponent<OnAnimationFinished>();
            var banner = dm.PrepareForShow(Prefab<SimpleDialogScript>());
            dm.ShowBannerAnimation(banner, Log("end"), Log("start"), false);
            Host.Run(1.1f);
            // Within 1.1 s the start action runs and then the end action, and the hider is left
            // up.
            Assert.Equal(new[] { "start", "end" }, log);
            Assert.True(dm.HiderWindow.gameObject.activeSelf);
            banner.GetComponent<DialogScript>().NextAction = Log("next");
            // Hiding the banner runs the dialog's NextAction, lowers the hider and clears the
            // counter in the same call.
            dm.HideCurrentBanner(banner);
            Assert.Equal("next", log[2]);
            Assert.Equal(0, dm.AtiveDialogCounter);
            Assert.False(dm.HiderWindow.gameObject.activeSelf);
            Host.Run(0.2f);
            Assert.True(banner == null);
        }

        [Fact]
        public void ClosingRunsTheNextActionAndSlotsLimitTheDialogs()
        {
            var dm = Scene();
            dm.ReloginDailogPrefab = Prefab<ReloginDailogScript>();
            dm.ActivitiesDialogPrefab = Prefab<ActivitiesDialogScript>();
            dm.LevelFailedDialogPrefab = Prefab<LevelFailedDialogScript>();
            dm.NoConnectionDialogPrefab = Prefab<NoConnectionDialog>();
            dm.MergeDialogPrefab = Prefab<MergeDialog>();

            dm.ShowReloginDialog(null, null);
            var relogin = Shown<ReloginDailogScript>(dm);
            relogin.NextAction = Log("next");
            // Hiding the active dialog runs its NextAction before the dialog is destroyed.
            dm.HideCurrentDialog(relogin.gameObject);
            Assert.Equal(new[] { "next" }, log);
            Assert.Equal(0, dm.AtiveDialogCounter);
            Host.Run(0.2f);
            Assert.True(relogin == null);

            // A dialog that is not the active one is left alone.
            dm.ShowReloginDialog(null, null);
            relogin = Shown<ReloginDailogScript>(dm);
            // The prefab is passed instead of the shown instance. That dialog stays counted and
            // alive.
            dm.HideCurrentDialog(dm.ReloginDailogPrefab);
            Host.Run(0.2f);
            Assert.Equal(1, dm.AtiveDialogCounter);
            Assert.False(relogin == null);

            // A full-screen dialog hides Amy and raises the hider until it is closed.
            var amy = dm.CurrentLevelManager.CurrentCanvasManager.CurrentAmyAnimationController;
            dm.ShowActivitiesDialog(Log("activity"), 3, Log("closed"));
            var activities = Shown<ActivitiesDialogScript>(dm);
            Assert.Same(activities, dm.ActiveFullDialog);
            Assert.Equal("passAct", activities.TitleText.text);
            Assert.True(activities.ActivityList.activeSelf);
            Assert.False(amy.AmyGO.activeSelf);
            // While a full-screen dialog is up, the hider's sorting order goes from 30 to 35, and
            // it returns to 30 on close.
            Assert.Equal(35, dm.HiderWindow.sortingOrder);
            activities.CloseButton.onClick.Invoke();
            Assert.Equal("closed", log[1]);
            Assert.True(amy.AmyGO.activeSelf);
            Assert.Equal(30, dm.HiderWindow.sortingOrder);
            // The relogin dialog left open above is still counted.
            Assert.Equal(1, dm.AtiveDialogCounter);

            // The map's prelevel popup is parked above the view rather than destroyed.
            dm.PrelevelDialogPrefab = PrelevelPrefab();
            dm.ShowPrelevelDialog(new Level(1, new Board(1, 1), 20, 0), null, null);
            var prelevel = Shown<PrelevelDialogScript>(dm);
            dm.CurrentMapManager.PrelevelPopup = prelevel.gameObject;
            dm.HideCurrentDialog(prelevel.gameObject);
            Host.Run(0.2f);
            // Because the map's PrelevelPopup is set to this instance, hiding moves it to y = 1000
            // and disables its raycaster instead of destroying it.
            Assert.Equal(1000, prelevel.transform.position.y);
            Assert.False(prelevel.PreLevelCanvas.GetComponent<GraphicRaycaster>().enabled);

            // Two dialogs fill the slots: a third is not shown. A prioritized dialog does not open
            // over a more urgent one.
            dm.ShowLevelFailedDialog(null, null, null);
            dm.ShowLevelFailedDialog(null, null, null);
            // Two dialogs are counted at this point.
            Assert.Equal(2, dm.AtiveDialogCounter);
            // The scene is rebuilt so the priority check starts from an empty counter.
            Host.Reset();
            dm = Scene();
            dm.NoConnectionDialogPrefab = Prefab<NoConnectionDialog>();
            dm.MergeDialogPrefab = Prefab<MergeDialog>();
            Application.internetReachability = NetworkReachability.NotReachable;
            dm.ShowNoConnectionDialog();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // The merge request comes while the no-connection dialog is up and is refused. The
            // counter stays at 1.
            dm.ShowMergeDialog(0, 1, null);
            Assert.Equal(1, dm.AtiveDialogCounter);
        }
    }
}
