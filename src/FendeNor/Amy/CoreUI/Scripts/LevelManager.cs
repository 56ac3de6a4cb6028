/*
 * Sets up the level scene once its serialized references are in place. Awake creates the animation
 * queue first. Start then builds the board UI from the level's board, draws borders over the
 * block-space grid, and subscribes each animation object to its board event.
 */
using FendeNor.Amy.Core;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.Amy.CoreUI.Scripts.AnimationScripts;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The level scene's root. The scene sets the level and the managers; on Start it builds the
    /// board UI, draws the borders and hooks the animations to the board's events.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public Level CurrentLevel;
        public BoardUi CurrentBoardUi;
        public AudioManager CurrentAudioManager;
        public PoolManager poolMgr;
        public CanvasManager CurrentCanvasManager;
        public OrientationManager CurrentOrientationManager;
        public TouchManager CurrentTouchManager;
        public BoosterManagerUi CurrentBoosterManagerUi;
        public TutorialManager CurrentTutorialManager;
        public SettingsManager CurrentSettingsManager;
        public AnimationQueueManager CurrentAnimationQueueManager;
        public CreateAIItemEventsAnimation CurrentCreateAIItemEventsAnimation;

        void Awake()
        {
            // Created in Awake, so the queue exists before Start wires up the animations, which
            // are each given this manager.
            CurrentAnimationQueueManager = new AnimationQueueManager(this);
        }

        void Start()
        {
            var board = CurrentLevel.CurrentBoard;
            CurrentBoardUi.CreateBoardUi(board);
            // Runs after CreateBoardUi, reading the board UI's grid and sprite sets alongside the
            // board's own block-space grid.
            BorderCalculator.DrawBordersForBlockSpace(CurrentBoardUi.CurrentBlockSpaceUiGrid, CurrentBoardUi.BorderSprites,
                CurrentBoardUi.BorderInteriorSprites, CurrentBoardUi.CrossBorderInteriorSprites, board.CurrentBlockSpaceGrid);

            // Each animation stays reachable only through the board event it subscribes to.
            // Nothing here unsubscribes them, so they live as long as the board keeps its
            // handlers.
            var bowlingAnimation = new BowlingAnimation(this);
            board.OnBowlingExplode += bowlingAnimation.OnBowlingExplode;
            var iceGeneratorAnimation = new IceGeneratorAnimation(this);
            board.OnIceGeneratorAnimation += iceGeneratorAnimation.OnIceGeneratorAnimationEvents;
            var legoExplodeAnimation = new LegoExplodeAnimation(this);
            board.OnRemoveLego += legoExplodeAnimation.OnRemoveLego;
            // Unlike the other animations, this one is kept in a field, and it is subscribed to
            // two events: AI item creation and award item creation.
            CurrentCreateAIItemEventsAnimation = new CreateAIItemEventsAnimation(this);
            board.OnCreateAIItems += CurrentCreateAIItemEventsAnimation.OnCreateAIItemEvents;
            board.OnCreateAwardItem += CurrentCreateAIItemEventsAnimation.OnCreateAwardItemEvents;
        }

        /// <summary>
        /// A timed level shows its time left in the moves counter.
        /// </summary>
        public void UpdateTimeLeftText()
        {
            // Writes TimeToCompleteInSeconds as it stands into the moves text. Whatever changes
            // that value must call this again to refresh what the player sees.
            CurrentCanvasManager.MovesLeftText.text = CurrentLevel.TimeToCompleteInSeconds.ToString();
        }
    }
}
