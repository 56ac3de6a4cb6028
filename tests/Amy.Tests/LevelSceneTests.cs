/*
 * Builds a whole level scene in code, changes the board model through blocks, handlers and Board
 * events, and checks the results in the scene after Host.Step or Host.Run. It covers border
 * pieces, block sprites, particles, short sounds, the AI item flight, pooling and the animation
 * queue. Start fills every MonoBehaviour field of LevelManager with a newly built object and wires
 * in the prefabs that the board UI and the pools need. It then takes one short step so the scene
 * starts. Each test calls Host.Reset first, and the border test resets again before each further
 * board it builds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.GameHandlers;
using FendeNor.Amy.Core.GameHandlers.Matchers;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue;
using FendeNor.LevelManagement;
using UnityEngine;
using Xunit;

namespace Amy.Tests
{
    public class LevelSceneTests
    {
        /// <summary>
        /// The component is built first and then parented with worldPositionStays set to false, so
        /// it keeps its local values under the parent instead of being moved to hold its world
        /// position.
        /// </summary>
        static T Child<T>(Component parent) where T : Component
        {
            var c = Host.Build<T>();
            c.transform.SetParent(parent.transform, false);
            return c;
        }

        // Builds the level scene as its scene file would and starts it.
        static LevelManager Start(Level level)
        {
            var lm = Host.Build<LevelManager>();
            lm.CurrentLevel = level;
            // Reflection plays the part of the scene file here. Every public field of LevelManager
            // whose type is a MonoBehaviour gets a new Host.Build<T> of exactly that type. The
            // call goes through MakeGenericMethod because the type is only known at run time.
            // Fields of any other type keep their values.
            foreach (var f in typeof(LevelManager).GetFields().Where(f => typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)))
                f.SetValue(lm, typeof(Host).GetMethod("Build").MakeGenericMethod(f.FieldType).Invoke(null, null));
            var spacePrefab = Host.Build<BlockSpaceUi>();
            // Slots 1 to 9 get y equal to their own index, so a test can tell from a border's
            // localPosition.y which slot's position it holds. Slot 0 is left where it was.
            for (var k = 1; k < 10; k++)
                spacePrefab.Borders[k].transform.localPosition = new Vector3(0, k, 0);
            var particles = Host.Build<ParticleUi>();
            particles.BowlingParticles = Child<BowlingExplodeParticle>(particles);
            particles.IceGeneratorParticles = Child<IceGeneratorParticle>(particles);
            particles.LegoParticles = Child<LegoParticle>(particles);
            particles.SpecialItemParticles = Child<SpecialItemParticle>(particles);
            var blockPrefab = Host.Build<BlockUi>();
            // The block prefab carries the particle holder, and each block UI reaches its bowling,
            // ice, lego and special-item particles through it.
            blockPrefab.ParticleUiPrefab = particles;
            blockPrefab.SoftExplosionColor = new Color(1, 0, 0);
            lm.CurrentBoardUi.BlockSpaceUiPrefab = spacePrefab;
            lm.CurrentBoardUi.BlockUiPrefab = blockPrefab;
            lm.poolMgr.myCurrentLeftMovePool.Prefab = Host.Build<LeftMoveUi>();
            lm.poolMgr.myCurrentCollectItemPool.Prefab = Host.Build<CollectItemUi>();
            lm.CurrentCanvasManager.MovesLeftText.gameObject.AddComponent<Animation>();
            // One short step lets the built objects run their start-up before the test touches
            // them.
            Host.Step(0.01f);
            return lm;
        }

        static Level Level(int xLength, int moveGoal, int seconds, params BlockType[] types)
        {
            // Every board built by this helper is one row high. Column x holds types[x], and
            // columns beyond the list stay as Board created them.
            var board = new Board(xLength, 1);
            for (var x = 0; x < types.Length; x++)
                LevelFactory.InitBlockSpace(board, types[x], board.CurrentBlockSpaceGrid[x, 0], null, -1, -1, -1, -1);
            // The two arguments after the board are the move goal and the seconds. The timed test
            // passes a move goal of 0 and a positive number of seconds.
            return new Level(1, board, moveGoal, seconds);
        }

        static BlockUi BlockUi(LevelManager lm, int x)
        {
            // The row index is always 0, because every board this helper is used with has a single
            // row.
            return lm.CurrentBoardUi.CurrentBlockSpaceUiGrid[x, 0].CurrentBlockUi;
        }

        static AudioClip Clip(LevelManager lm, ShortAudioEffectType type)
        {
            // The clip is looked up by the enum's integer value, so the order of ShortAudioEffects
            // has to match ShortAudioEffectType.
            return lm.CurrentAudioManager.ShortAudioEffects[(int)type];
        }

        static void Hit(Level level, int x)
        {
            var board = level.CurrentBoard;
            // Removes the block as a match would, using a fresh context. Going through the model
            // means the UI only sees the events that result.
            board.CurrentBlockSpaceGrid[x, 0].CurrentBlock.RemoveBlock(new TurnSessionContext(), board.CurrentBlockSpaceGrid, board, ExplodeReason.Match);
        }

        [Fact]
        public void StartedLevelDrawsBordersFromBlockedNeighboursAndMergesEqualCells()
        {
            Host.Reset();
            // A 5x3 board with no blocking cells, so the only borders come from the board's edges.
            var lm = Start(new Level(1, new Board(5, 3), 20, 0));
            var grid = lm.CurrentBoardUi.CurrentBlockSpaceUiGrid;
            var sprites = lm.CurrentBoardUi.BorderSprites;

            var corner = grid[0, 0];
            // In the bottom-left cell, slots 1, 2 and 4 take the sprite with the same index, and
            // slot 7 is switched off.
            Assert.Same(sprites[1], corner.Borders[1].sprite);
            Assert.Same(sprites[2], corner.Borders[2].sprite);
            Assert.Same(sprites[4], corner.Borders[4].sprite);
            Assert.False(corner.Borders[7].gameObject.activeSelf);

            // The right column keeps its own slots: the middle piece stays in the middle.
            var right = grid[4, 1];
            // x is set to 0.458, while y stays at 6 and 9, the values Start gave those slots. Only
            // the horizontal offset of the piece changes.
            Assert.Equal(new Vector3(0.458f, 6, 0), right.Borders[6].transform.localPosition);
            Assert.Equal(new Vector3(0.458f, 9, 0), right.Borders[9].transform.localPosition);

            // The open middle cells show the big centre piece, merged into the last one.
            Assert.True(grid[3, 1].BigCenterBorder.gameObject.activeSelf);
            // Open cells 1 to 3 of the middle row are merged into one piece. The last cell, column
            // 3, scales its BordersGO to 3 wide, and the earlier cells scale theirs to zero so
            // they draw nothing. The bottom row is merged in the same way.
            Assert.Equal(3f, grid[3, 1].BordersGO.transform.localScale.x);
            Assert.False(grid[1, 1].BigCenterBorder.gameObject.activeSelf);
            Assert.Equal(Vector3.zero, grid[1, 1].BordersGO.transform.localScale);
            Assert.Equal(3f, grid[3, 0].BordersGO.transform.localScale.x);

            // A blocking neighbour is drawn like the board edge; the blocking cell draws nothing.
            Host.Reset();
            var board = new Board(2, 1);
            // Column 1 is set to Blocking before Start, so the UI is built from the changed model.
            board.CurrentBlockSpaceGrid[1, 0].Type = BlockSpaceType.Blocking;
            lm = Start(new Level(1, board, 20, 0));
            grid = lm.CurrentBoardUi.CurrentBlockSpaceUiGrid;
            Assert.Same(lm.CurrentBoardUi.BorderSprites[3], grid[0, 0].Borders[3].sprite);
            // Skip(1) leaves out slot 0, which Start never positioned. Every other border of the
            // blocking cell is disabled.
            Assert.All(grid[1, 0].Borders.Skip(1), b => Assert.False(b.enabled));

            // A run that ends in the last column, or in the top row, is shifted like any other.
            Host.Reset();
            board = new Board(3, 1);
            board.CurrentBlockSpaceGrid[1, 0].Type = BlockSpaceType.Blocking;
            board.CurrentBlockSpaceGrid[2, 0].Type = BlockSpaceType.Blocking;
            grid = Start(new Level(1, board, 20, 0)).CurrentBoardUi.CurrentBlockSpaceUiGrid;
            // Cells 1 and 2 form a run of length 2 that ends in the last column. Scale x is
            // therefore 2, and the piece sits at the midpoint of the two cells, moved 0.25 to the
            // left.
            Assert.Equal(2f, grid[2, 0].BordersGO.transform.localScale.x);
            Assert.Equal((grid[1, 0].transform.position.x + grid[2, 0].transform.position.x) / 2 - 0.25f, grid[2, 0].BordersGO.transform.position.x, 3);
            Host.Reset();
            board = new Board(1, 3);
            board.CurrentBlockSpaceGrid[0, 1].Type = BlockSpaceType.Blocking;
            board.CurrentBlockSpaceGrid[0, 2].Type = BlockSpaceType.Blocking;
            grid = Start(new Level(1, board, 20, 0)).CurrentBoardUi.CurrentBlockSpaceUiGrid;
            // The same case in a column: rows 1 and 2 give scale y of 2, and the piece sits at
            // their midpoint moved 0.25 up. The third argument compares to three decimal places.
            Assert.Equal(2f, grid[0, 2].BordersGO.transform.localScale.y);
            Assert.Equal((grid[0, 1].transform.position.y + grid[0, 2].transform.position.y) / 2 + 0.25f, grid[0, 2].BordersGO.transform.position.y, 3);
        }

        [Fact]
        public void BowlingLayerShakesWithSoundAndLastLayerExplodes()
        {
            Host.Reset();
            var board = new Board(1, 1);
            // With 2 passed here, the first Hit leaves the block in place and the second removes
            // it.
            LevelFactory.InitBlockSpace(board, BlockType.BowlingBlockR, board.CurrentBlockSpaceGrid[0, 0], null, 2, -1, -1, -1);
            var level = new Level(1, board, 20, 0);
            var lm = Start(level);
            var ui = BlockUi(lm, 0);

            Hit(level, 0);
            // 0.03 seconds is enough for the queued shake and its sound to start. The shake is
            // checked by the clip name on the block's Animation.
            Host.Step(0.03f);
            Assert.Equal("BowlingShakeRight", ui.GetComponent<Animation>().clip);
            Assert.Same(Clip(lm, ShortAudioEffectType.ItemBowlingClip), lm.CurrentAudioManager.ShortAudioSource.clip);
            // No particle holder is created for a shake, only for the final explosion.
            Assert.Null(ui.CurrentParticleUi);
            Assert.True(board.CurrentBlockSpaceGrid[0, 0].HasBlock());

            Hit(level, 0);
            Host.Step(0.03f);
            Assert.True(ui.CurrentParticleUi.BowlingParticles.BowlingExplode.isPlaying);
            Assert.False(board.CurrentBlockSpaceGrid[0, 0].HasBlock());
        }

        [Fact]
        public void IceFromGeneratorQueuesBurstTowardNewIceWithSound()
        {
            Host.Reset();
            // The generator sits in column 0, and an ordinary block sits to its right in column 1.
            var level = Level(2, 20, 0, BlockType.IceGenerator, BlockType.SolidColor1);
            var lm = Start(level);
            var context = new TurnSessionContext();
            // Setting UserMakedAMove makes the handler run as it would after a player's move.
            context[TurnSessionContextKeys.UserMakedAMove] = true;
            new IceHandler().HandleGame(level.CurrentBoard, context);
            Host.Step(0.03f);

            var ice = BlockUi(lm, 0).CurrentParticleUi.IceGeneratorParticles;
            // The only neighbour is to the right, so only the rightward burst plays.
            Assert.True(ice.IceGeneratorRight.isPlaying);
            Assert.False(ice.IceGeneratorUp.isPlaying);
            Assert.Same(Clip(lm, ShortAudioEffectType.ItemIceGeneratorClip), lm.CurrentAudioManager.ShortAudioSource.clip);
        }

        [Fact]
        public void LegoPieceQueuesParticlesSoundAndSpriteForPiecesLeft()
        {
            Host.Reset();
            // Seven lego variants, one per column, so each one is hit once below.
            var level = Level(7, 20, 0, BlockType.LegoBlock2, BlockType.YellowLegoBlock2, BlockType.RedLegoBlock2,
                BlockType.BlueLegoBlock2, BlockType.GreenLegoBlock2, BlockType.PurpleLegoBlock2, BlockType.OrangeLegoBlock2);
            var lm = Start(level);
            for (var x = 0; x < 7; x++)
                Hit(level, x);
            Host.Step(0.03f);

            var b = lm.CurrentBoardUi;
            var expected = new[] { b.Lego, b.YellowLego[0], b.RedLego[0], b.BlueLego[0], b.GreenLego[0], b.PurpleLego[0], b.OrangeLego[0] };
            // After one hit each, the plain lego shows b.Lego, and each coloured lego shows
            // element 0 of its colour's sprite array.
            Assert.Equal(expected, Enumerable.Range(0, 7).Select(x => BlockUi(lm, x).BlockSprite.sprite).ToArray());
            var plain = BlockUi(lm, 0).CurrentParticleUi.LegoParticles;
            // The plain lego plays LegoPieceParticle with its renderer enabled, and its colour
            // particle stays off.
            Assert.True(plain.LegoPieceParticle.isPlaying && plain.LegoPieceParticle.renderer.enabled);
            Assert.False(plain.ColorLegoPieceParticle.isPlaying);
            var red = BlockUi(lm, 2).CurrentParticleUi.LegoParticles;
            Assert.True(red.ColorLegoPieceParticle.isPlaying);
            // The red lego's colour particle starts with the colour (1,0,0).
            Assert.Equal(new Color(1, 0, 0), red.ColorLegoPieceParticle.startColor);
            Assert.Same(Clip(lm, ShortAudioEffectType.ItemLegoLayerClip), lm.CurrentAudioManager.ShortAudioSource.clip);

            // The last piece takes the block away.
            Hit(level, 2);
            Assert.False(level.CurrentBoard.CurrentBlockSpaceGrid[2, 0].HasBlock());
        }

        [Fact]
        public void AiItemsFlyFromMovesCounterRepaintScoreAndReleaseLock()
        {
            Host.Reset();
            var level = Level(3, 5, 0, BlockType.SolidColor1, BlockType.SolidColor2, BlockType.SolidColor3);
            var board = level.CurrentBoard;
            // The board starts with three moves against a goal of 5. GameWon is set before the AI
            // move handler runs.
            board.MoveCount = 3;
            var lm = Start(level);
            var scores = new List<int>();
            // Only the score value of each OnAddScore call is recorded.
            board.OnAddScore += (s, p, show, bonus) => scores.Add(s);
            board.GameWon = true;
            level.CurrentAiMoveHandler.HandleGame(board, new TurnSessionContext());

            // Both flags are set synchronously inside HandleGame, before any time passes.
            Assert.True(board.AIItemsGenerated && level.CurrentAiMoveHandler.AILock);
            Host.Run(0.2f);
            // 0.2 seconds in, the colliders of all three blocks are disabled.
            Assert.All(Enumerable.Range(0, 3), x => Assert.False(BlockUi(lm, x).GetComponent<Collider2D>().enabled));
            Host.Run(2f);
            Assert.False(level.CurrentAiMoveHandler.AILock);
            // After two more seconds the lock is released, two scores of 3000 have been added, and
            // MoveCount reads 5.
            Assert.Equal(new[] { 3000, 3000 }, scores);
            Assert.Equal(5, board.MoveCount);
            var specials = Enumerable.Range(0, 3).Where(x => board.CurrentBlockSpaceGrid[x, 0].CurrentBlock is RotorBlock || board.CurrentBlockSpaceGrid[x, 0].CurrentBlock is TntBlock).ToList();
            Assert.Equal(2, specials.Count);
            foreach (var x in specials)
            {
                var ui = BlockUi(lm, x);
                var type = board.CurrentBlockSpaceGrid[x, 0].CurrentBlock.BlockType;
                // The expected sprite follows the block type: Rotor, TntBlock, or otherwise the
                // vertical rotor sprite. Each one must also have unit scale and sit on the
                // "Blocks" sorting layer.
                var sprite = type == BlockType.Rotor ? lm.CurrentBoardUi.Rotor : type == BlockType.TntBlock ? lm.CurrentBoardUi.Tnt : lm.CurrentBoardUi.RotorVertical;
                Assert.Same(sprite, ui.BlockSprite.sprite);
                Assert.Equal(Vector3.one, ui.BlockSprite.transform.localScale);
                Assert.Equal("Blocks", ui.BlockSprite.sortingLayerName);
            }

            // An award item plays one at a time: a second one while the first plays is dropped.
            var space = board.CurrentBlockSpaceGrid[0, 0];
            // The second trigger comes while the first award item is still playing.
            board.TriggerCreateAwardItemEvents(space);
            board.TriggerCreateAwardItemEvents(space);
            Host.Run(1f);
            // Only one of the two award items adds a score, taking the list from 2 entries to 3,
            // and the lock is free again afterwards.
            Assert.Equal(3, scores.Count);
            Assert.False(lm.CurrentCreateAIItemEventsAnimation.AwardItemLock);
        }

        [Fact]
        public void AiItemsOnTimedLevelTakeThreeSecondsEachNeverBelowZero()
        {
            Host.Reset();
            // A timed level with no move goal and 7 seconds.
            var level = Level(3, 0, 7, BlockType.SolidColor1, BlockType.SolidColor2, BlockType.SolidColor3);
            var lm = Start(level);
            var grid = level.CurrentBoard.CurrentBlockSpaceGrid;
            level.CurrentBoard.TriggerCreateAIItemEvents(new List<BlockSpace> { grid[0, 0], grid[1, 0], grid[2, 0] });
            // Worked example: three items at three seconds each would take 9 from 7, which is -2.
            // The time stops at 0 instead, and both the counter text and MoveCount show 0.
            Host.Run(3f);
            Assert.Equal(0, level.TimeToCompleteInSeconds);
            Assert.Equal("0", lm.CurrentCanvasManager.MovesLeftText.text);
            Assert.Equal(0, level.CurrentBoard.MoveCount);
        }

        [Fact]
        public void CollectItemReturnsToPoolAfterItsDelay()
        {
            Host.Reset();
            var lm = Start(Level(1, 20, 0));
            // GetPooledObject hands out an active item.
            var item = lm.poolMgr.myCurrentCollectItemPool.GetPooledObject();
            // ReturnToPool is a coroutine, so it has to be started on a MonoBehaviour, and its
            // delay runs on host time.
            lm.StartCoroutine(item.ReturnToPool(0.5f, lm));
            Host.Run(0.3f);
            Assert.True(item.gameObject.activeSelf);
            // At 0.3 seconds the 0.5-second delay is not over yet. At 0.6 seconds it is, and the
            // item is inactive.
            Host.Run(0.3f);
            Assert.False(item.gameObject.activeSelf);
            // The returned item is the next one handed out, and it is active again.
            Assert.Same(item, lm.poolMgr.myCurrentCollectItemPool.GetPooledObject());
            Assert.True(item.gameObject.activeSelf);
        }

        /// <summary>
        /// Logs name+ when started and name- after the wait, so the log shows the order in which
        /// items start and end.
        /// </summary>
        static IEnumerator Wait(float seconds, List<string> log, string name)
        {
            log.Add(name + "+");
            yield return new WaitForSeconds(seconds);
            log.Add(name + "-");
        }

        [Fact]
        public void QueueHoldsForBlockingWaitAndWaitAllItems()
        {
            Host.Reset();
            var lm = Start(Level(1, 20, 0));
            var log = new List<string>();
            var queue = lm.CurrentAnimationQueueManager;
            queue.Queue(AnimationItemFactory.CreateStopBasedAnimation("a", Wait(0.5f, log, "a")));
            var b = AnimationItemFactory.CreateStopBasedAnimation("b", Wait(0.2f, log, "b"));
            // Wait priority makes the queue hold later items until this one ends.
            b.Priority = AnimationItem.AnimationItemPriority.Wait;
            queue.Queue(b);
            // A blocking item that runs for 0.1 seconds.
            queue.Queue(AnimationItemFactory.CreateBlockingAnimationWithName("c", 0.1f, Wait(0f, log, "c")));
            // The WaitAll item has no routine of its own. It only marks a point where the queue
            // waits for everything still running.
            var all = AnimationItemFactory.CreateStopBasedAnimation("all", null);
            all.Priority = AnimationItem.AnimationItemPriority.WaitAll;
            queue.Queue(all);
            queue.Queue(AnimationItemFactory.CreateStopBasedAnimation("d", Wait(0f, log, "d")));
            // Trace: a starts and does not hold the queue, so b starts at once. b holds the queue
            // until it ends at 0.2, and then c runs. The WaitAll item then waits until a ends at
            // 0.5, and only after that does d run.
            Host.Run(1f);
            Assert.Equal(new[] { "a+", "b+", "b-", "c+", "c-", "a-", "d+", "d-" }, log);
        }
    }
}
