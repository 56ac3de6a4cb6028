// The host: it does the Unity engine's part for the game's scripts, and no more. It builds the
// objects that the map scene and a level scene hold (Host.Build, fields set as the scene files set
// them, the dialog prefabs on the DialogManager), lets the engine stand-in start them, runs some
// seconds of frames and writes what the engine shows of them. The level layout (level.json) and the
// player's data (player.json) lie beside it. Start the game server stand-in (stubs/Backend) first.
using System;
using System.Collections.Generic;

using System.IO;
using System.Linq;
using System.Threading;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.Amy.CoreUI.Scripts.Amy;
using FendeNor.Amy.CoreUI.Scripts.Dialogs;
using FendeNor.Amy.CoreUI.Scripts.FnfPopup;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.LevelManagement;
using FendeNor.MatchEngine.Libs.DataStore;
using FendeNor.MatchEngine.Libs.SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main runs the steps in a fixed order: the player data, then the dialog manager, the friends
/// request, the map, and the level through the prelevel popup. The other static methods are
/// builders that Main calls.
/// </summary>
public static class Program
{
    /// <summary>
    /// Resolves the file against AppContext.BaseDirectory rather than the working directory, so the
    /// JSON files must sit beside the built program. It returns the parsed SimpleJSON node.
    /// </summary>
    static JSONNode Read(string file)
    {
        return JSON.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));
    }

    /// <summary>
    /// Each block waits on engine frames (Host.Step or Host.Run) before it reads what the previous
    /// step built. The later reads depend on those frames having passed.
    /// </summary>
    public static void Main()
    {
        var player = Read("player.json");
        // Stored before the map is built, so GetMaxReachedCoreLevel, logged below, returns the
        // file's maxLevel instead of the default level 1. This value is set without a save call of
        // its own.
        DataService.Instance.SetValue(DataStoreKey.MaxMapLevel, player["maxLevel"].AsInt);
        BalanceHelper.SetBalance(player["balance"].AsInt, true);

        // Built first because its coroutine runner carries the friends request below. It later
        // receives the map manager and, through BuildLevel, the level manager.
        var dialogs = BuildDialogManager();
        var answered = false;
        // The callback only logs and raises the answered flag. When ok is false, the friends list
        // is not read, and the log prints "none (no answer)".
        dialogs.StartCoroutine(FriendsDataManager.Instance.GetGameFriends((ok, friends) =>
        {
            Debug.Log("Friends from the server: " + (ok ? string.Join(", ", friends.Select(f => f.Name + " on level " + f.Level)) : "none (no answer)"));
            answered = true;
        }));
        var watch = System.Diagnostics.Stopwatch.StartNew();
        // Waits at most 15 seconds of real time. Each pass advances the engine by one 1/30 s frame
        // and then sleeps 10 ms. When no answer comes in time, Main goes on without one.
        while (!answered && watch.Elapsed < TimeSpan.FromSeconds(15))
        {
            Host.Step(1f / 30f);
            Thread.Sleep(10);
        }

        // The map scene.
        var map = BuildMap();
        // Wired before Host.Run(1f) lets the map objects start. The avatar and map content are
        // read only after that second of frames.
        dialogs.CurrentMapManager = map;
        Host.Run(1f);
        var user = map.AvatarContainer.UserAvatar.transform;
        Debug.Log("Map: the player's avatar for level " + UserLevelDataHelper.GetMaxReachedCoreLevel() + " at " + user.localPosition
            + ", map content at " + map.MapContent.localPosition);
        // Searches the whole avatar container for friend avatars. The loop logs nothing when none
        // are found.
        foreach (var friend in map.AvatarContainer.GetComponentsInChildren<FriendAvatarScript>())
            Debug.Log("Map: friend " + friend.FacebookId + " at " + friend.transform.localPosition);

        // Tapping the player's level shows its prelevel popup; playing it opens the level scene.
        var layout = Read("level.json");
        // Each row string is split on single spaces into BlockType names. The first row in the
        // file is the top of the board.
        var rows = layout["rows"].AsArray.Cast<JSONNode>().Select(r => ((string)r).Split(' ')).ToArray();
        // The width comes from the first row only, while the loop below runs to each row's own
        // length.
        var board = new Board(rows[0].Length, rows.Length);
        for (var y = 0; y < rows.Length; y++)
        {
            for (var x = 0; x < rows[y].Length; x++)
            {
                // Board y grows upward, so file rows are read in reverse. With 3 rows, y = 0 reads
                // rows[2], the last line of the file. Enum.Parse throws on a name that BlockType
                // does not have.
                var type = (BlockType)Enum.Parse(typeof(BlockType), rows[rows.Length - 1 - y][x]);
                LevelFactory.InitBlockSpace(board, type, board.CurrentBlockSpaceGrid[x, y], null, -1, -1, -1, -1);
            }
        }
        var level = new Level(layout["level"].AsInt, board, layout["moves"].AsInt, layout["seconds"].AsInt);
        LevelManager levelManager = null;
        // The level scene is built only when the popup's OK callback runs. Until then,
        // levelManager stays null.
        dialogs.ShowPrelevelDialog(level, () => levelManager = BuildLevel(level, dialogs), null);
        Host.Run(0.6f);
        // The 0.6 s of frames let the popup open. The cast throws if the active dialog is not the
        // prelevel popup.
        var prelevel = (PrelevelDialogScript)dialogs.ActiveDialog;
        Debug.Log("Prelevel popup: level " + prelevel.LevelText.text);
        // Simulates the tap on OK. The 2 s that follow give the level scene time to build.
        prelevel.OkButton.onClick.Invoke();
        Host.Run(2f);

        // The level scene.
        var uiGrid = levelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid;
        // Prints from the top row down, so the output reads in the same order as level.json.
        for (var y = uiGrid.YLength - 1; y >= 0; y--)
        {
            // A cell prints "-" when it has no block UI. Otherwise it prints the sprite name, or
            // the model's block type when there is no sprite, followed by the borders 1 to 9 that
            // are active and have a sprite. For example, "Rotor [24]" means borders 2 and 4 are
            // shown.
            var cells = Enumerable.Range(0, uiGrid.XLength).Select(x => uiGrid[x, y]).Select(c =>
                (c.CurrentBlockUi == null ? "-" : c.CurrentBlockUi.BlockSprite.sprite?.name ?? c.BlockSpaceObject.CurrentBlock.BlockType.ToString())
                + " [" + string.Concat(Enumerable.Range(1, 9).Select(k => c.Borders[k].gameObject.activeSelf && c.Borders[k].sprite != null ? k.ToString() : "")) + "]");
            Debug.Log("Level " + level.LevelNo + " row " + y + ": " + string.Join(" ", cells));
        }
        Debug.Log("Moves: " + level.MoveGoal + ", open dialogs: " + dialogs.AtiveDialogCounter);
    }

    // The dialog script on each of the DialogManager's prefabs; the others carry a SimpleDialogScript.
    static readonly Dictionary<string, Type> DialogScripts = new Dictionary<string, Type>
    {
        { "LevelFailedDialogPrefab", typeof(LevelFailedDialogScript) },
        { "LevelCompleteDialogPrefab", typeof(LevelCompletedDialog) },
        { "MergeDialogPrefab", typeof(MergeDialog) },
        { "OutofBombCountDialogPrefab", typeof(OutOfBombCountDialogScript) },
        { "OutOfTimeDialogPrefab", typeof(OutOfTimeDialogScript) },
        { "OutOfMovesDialogPrefab", typeof(OutOfTimeDialogScript) },
        { "PrelevelDialogPrefab", typeof(PrelevelDialogScript) },
        { "MyMessageDialogPrefab", typeof(MyMessageDialogScript) },
        { "NoConnectionDialogPrefab", typeof(NoConnectionDialog) },
        { "BuyLivesDialogPrefab", typeof(BuyLifeDialogScript) },
        { "BuyBoosterDialogPrefab", typeof(BuyBoosterDialogScript) },
        { "BuyBoosterDialogForShopPrefab", typeof(BuyBoosterDialogForShopScript) },
        { "BuyBoosterDialogForPackagePrefab", typeof(BuyBoosterDialogForPackageScript) },
        { "ExchangePrizeDialogPrefab", typeof(ExchagePrizeDialogScript) },
        { "ExchangeCodeDialogPrefab", typeof(ExchageCodeDialogScript) },
        { "FriendListDialogPrefab", typeof(FriendListDialogScript) },
        { "SharePrizeDialogPrefab", typeof(SharePrizeDialogScript) },
        { "ReloginDailogPrefab", typeof(ReloginDailogScript) },
        { "AskForHelpDialogPrefab", typeof(AskForHelpDialogScript) },
        { "ActivitiesDialogPrefab", typeof(ActivitiesDialogScript) },
        { "CompetitionDialogPrefab", typeof(CompetitionDialog) },
        { "ToysCabinetDialogPrefab", typeof(ToysCabinetDialogScript) },
        { "WeiboStarDialogPrefab", typeof(WeiboStarDialogScript) },
        { "StarsRewardDialogPrefab", typeof(StarsRewardDialogScript) }
    };

    /// <summary>
    /// Uses reflection to set every public GameObject field whose name ends in "Prefab". Each gets
    /// a fresh object carrying the script listed in DialogScripts, or a SimpleDialogScript when the
    /// name is not listed. Table entries that match no field are never used.
    /// </summary>
    static DialogManager BuildDialogManager()
    {
        var dm = Host.Build<DialogManager>();
        dm.CurrentAudioManager = Host.Build<AudioManager>();
        foreach (var field in typeof(DialogManager).GetFields().Where(f => f.Name.EndsWith("Prefab") && f.FieldType == typeof(GameObject)))
        {
            Type script;
            // GetMethod by name needs Host to have exactly one public method called Build. The
            // cast needs every listed script to derive from DialogScript.
            var prefab = (DialogScript)typeof(Host).GetMethod("Build")
                .MakeGenericMethod(DialogScripts.TryGetValue(field.Name, out script) ? script : typeof(SimpleDialogScript)).Invoke(null, null);
            field.SetValue(dm, prefab.gameObject);
        }
        // Only the prelevel prefab gets these extra parts: a high score panel parented under it, a
        // FacebookConnectHelper on the same object, and a GraphicRaycaster on its canvas.
        var prelevel = dm.PrelevelDialogPrefab.GetComponent<PrelevelDialogScript>();
        prelevel.HighScorePanel = Host.Build<HighScorePanel>();
        prelevel.HighScorePanel.transform.SetParent(prelevel.transform);
        prelevel.FacebookConnectHelper = prelevel.gameObject.AddComponent<FacebookConnectHelper>();
        prelevel.PreLevelCanvas.gameObject.AddComponent<GraphicRaycaster>();
        return dm;
    }

    static MapManager BuildMap()
    {
        // The panel stays inactive while its components are added, so MapPanelScript starts only
        // once the panel is active and already has its 720 by 1000 size.
        var panel = new GameObject("MapPanel");
        panel.SetActive(false);
        panel.AddComponent<RectTransform>().sizeDelta = new Vector2(720, 1000);
        panel.AddComponent<MapPanelScript>();
        panel.SetActive(true);

        var row = Host.Build<MapRowScript>();
        // Ten path stops, each offset by (60, 90) from the one before. Stop 3 sits at (180, 270).
        row.MapPathStops = Enumerable.Range(0, 10).Select(i =>
        {
            var stop = new GameObject("PathStop" + i).AddComponent<RectTransform>();
            stop.SetParent(row.transform);
            stop.anchoredPosition = new Vector2(60 * i, 90 * i);
            return stop;
        }).ToArray();

        var pages = Host.Build<MapPageManager>();
        // Three pages of ten levels each. The page for i = 2 covers levels 21 to 30.
        pages.MapPageDatas = Enumerable.Range(0, 3).Select(i =>
        {
            var page = Host.Build<MapPageData>();
            page.StartLevel = 1 + 10 * i;
            page.EndLevel = 10 + 10 * i;
            page.transform.SetParent(pages.transform);
            return page.gameObject;
        }).ToArray();
        var avatars = Host.Build<AvatarContainerScript>();
        avatars.UserAvatarPrefab = Host.Build<UserAvatarScript>().gameObject;
        avatars.FriendAvatarPrefab = Host.Build<FriendAvatarScript>().gameObject;
        avatars.MapRowPrefab = row.gameObject;

        var map = Host.Build<MapManager>();
        map.CurrentMapPageManager = pages;
        map.AvatarContainer = avatars;
        map.CurrentSettingsManager = Host.Build<SettingsManager>();
        return map;
    }

    /// <summary>
    /// Runs inside the prelevel OK callback. It replaces every public LevelManager field whose type
    /// is a MonoBehaviour with a newly built instance, then sets the prefabs and parts on the
    /// objects it reaches through those fields.
    /// </summary>
    static LevelManager BuildLevel(Level level, DialogManager dialogs)
    {
        var lm = Host.Build<LevelManager>();
        lm.CurrentLevel = level;
        foreach (var field in typeof(LevelManager).GetFields().Where(f => typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)))
            field.SetValue(lm, typeof(Host).GetMethod("Build").MakeGenericMethod(field.FieldType).Invoke(null, null));
        var spacePrefab = Host.Build<BlockSpaceUi>();
        var particles = Host.Build<ParticleUi>();
        particles.BowlingParticles = Host.Build<BowlingExplodeParticle>();
        particles.IceGeneratorParticles = Host.Build<IceGeneratorParticle>();
        particles.LegoParticles = Host.Build<LegoParticle>();
        particles.SpecialItemParticles = Host.Build<SpecialItemParticle>();
        // Passing false to SetParent keeps each particle part's local position under its new
        // parent.
        foreach (var part in new Component[] { particles.BowlingParticles, particles.IceGeneratorParticles, particles.LegoParticles, particles.SpecialItemParticles })
            part.transform.SetParent(particles.transform, false);
        var blockPrefab = Host.Build<BlockUi>();
        blockPrefab.ParticleUiPrefab = particles;
        lm.CurrentBoardUi.BlockSpaceUiPrefab = spacePrefab;
        lm.CurrentBoardUi.BlockUiPrefab = blockPrefab;
        lm.poolMgr.myCurrentLeftMovePool.Prefab = Host.Build<LeftMoveUi>();
        lm.poolMgr.myCurrentCollectItemPool.Prefab = Host.Build<CollectItemUi>();
        lm.CurrentCanvasManager.MovesLeftText.gameObject.AddComponent<UnityEngine.Animation>();
        lm.CurrentCanvasManager.CurrentAmyAnimationController = Host.Build<AmyAnimationController>();
        // Hands the finished level manager to the dialog manager, which already holds the map
        // manager.
        dialogs.CurrentLevelManager = lm;
        return lm;
    }
}
