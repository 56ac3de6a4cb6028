/*
 * xUnit tests of board rules on boards drawn as character rows: ice spreading in IceHandler, combo
 * hints from ComboHintHandler, and the mapping of block types and goals to keys and GoalsPanel
 * sprites. Make fills each cell through LevelFactory.InitBlockSpace. Spread turns the board's
 * generator, ice and collect-goal events into one comma-joined string, so a single assertion
 * checks both which events fire and their order. Each test first calls Host.Reset.
 */
using System.Collections.Generic;
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.GameHandlers;
using FendeNor.Amy.Core.GameHandlers.Matchers;
using FendeNor.Amy.CoreUI.Scripts.Goals;
using FendeNor.LevelManagement;
using UnityEngine;
using Xunit;

namespace Amy.Tests
{
    public class BoardRulesTests
    {
        // Builds a board from rows written top row first, one char a cell:
        // '.' empty, '#' blocking, 'I' ice, 'G' ice generator, 'C' cinnamonned ice, 'c' cube,
        // 'T' TNT, 'K' cinnamonned TNT, 'R' rotor, 'Y' toy.
        static Board Make(params string[] rows)
        {
            // The width comes from the first row's length, and the height from the number of rows.
            var board = new Board(rows[0].Length, rows.Length);
            for (var r = 0; r < rows.Length; r++)
            {
                for (var x = 0; x < rows[r].Length; x++)
                {
                    // Rows are written top first, but y counts up from the bottom, so row r goes
                    // to y = rows.Length - 1 - r. In Make("T..R", "c.YR", "TRcR"), the row TRcR is
                    // y 0.
                    var bs = board.CurrentBlockSpaceGrid[x, rows.Length - 1 - r];
                    var c = rows[r][x];
                    // A '#' cell gets a blocking space and no block. A '.' cell stays empty.
                    if (c == '#') bs.Type = BlockSpaceType.Blocking;
                    if (c == '.' || c == '#') continue;
                    // 'C' and 'K' share the Ice and TntBlock types with 'I' and 'T' and differ
                    // only by the Cinnamon effect. Any character not named here, such as 'Y',
                    // becomes Toy3.
                    var type = c == 'I' || c == 'C' ? BlockType.Ice : c == 'G' ? BlockType.IceGenerator
                        : c == 'c' ? BlockType.SolidColor2 : c == 'T' || c == 'K' ? BlockType.TntBlock
                        : c == 'R' ? BlockType.Rotor : BlockType.Toy3;
                    NegativeEffect? effect = c == 'C' || c == 'K' ? NegativeEffect.Cinnamon : (NegativeEffect?)null;
                    LevelFactory.InitBlockSpace(board, type, bs, effect, -1, -1, -1, -1);
                }
            }
            return board;
        }

        static TurnSessionContext Moved()
        {
            var context = new TurnSessionContext();
            // Without this flag the ice does not spread.
            context[TurnSessionContextKeys.UserMakedAMove] = true;
            return context;
        }

        static string Spread(Board board, TurnSessionContext context)
        {
            var log = new List<string>();
            // Each event logs its source and target X joined, so a spread from x 0 to x 1 logs
            // "gen 01" or "ice 01". A collect goal logs its name, such as Ice.
            board.OnIceGeneratorAnimation += (f, t) => log.Add("gen " + f.X + t.X);
            board.OnIceAnimation += (f, t) => log.Add("ice " + f.X + t.X);
            board.OnIncreaseCollectGoal += g => log.Add(g.ToString());
            new IceHandler().HandleGame(board, context);
            return string.Join(",", log);
        }

        [Fact]
        public void IceSpreadsAfterMoveRemovingTheBlockThere()
        {
            Host.Reset();
            // The generator at x 0 turns the cube at x 1 into ice. The cube then has no block
            // space, and the events come in the order generator, ice, Ice goal.
            var board = Make("Gc");
            var cube = board.CurrentBlockSpaceGrid[1, 0].CurrentBlock;
            Assert.Equal("gen 01,ice 01,Ice", Spread(board, Moved()));
            Assert.Null(cube.CurrentBlockSpace);
            Assert.IsType<IceBlock>(board.CurrentBlockSpaceGrid[1, 0].CurrentBlock);
            Assert.Equal(2, board.TempIceBlocks.Count);

            // Plain ice spreads into an empty space without the generator event.
            board = Make("I.#");
            Assert.Equal("ice 01,Ice", Spread(board, Moved()));
            Assert.Equal(BlockType.Ice, board.CurrentBlockSpaceGrid[1, 0].CurrentBlock.AsBlockType());
        }

        [Fact]
        public void IceDoesNotSpreadWithoutMoveAfterIceDestroyedWhenWonOrCinnamonned()
        {
            Host.Reset();
            // Each case checks one way the spread is blocked: no move, ice destroyed this turn,
            // game won, AI items generated, or the ice itself cinnamonned (Cc).
            Assert.Equal("", Spread(Make("Ic"), new TurnSessionContext()));
            var destroyed = Moved();
            destroyed[TurnSessionContextKeys.IceDestroyed] = true;
            Assert.Equal("", Spread(Make("Ic"), destroyed));
            var won = Make("Ic");
            won.GameWon = true;
            Assert.Equal("", Spread(won, Moved()));
            var ai = Make("Ic");
            ai.AIItemsGenerated = true;
            Assert.Equal("", Spread(ai, Moved()));
            Assert.Equal("", Spread(Make("Cc"), Moved()));

            // Taking ice away marks the turn, so ice does not grow back in the same turn.
            var board = Make("Ic.");
            var context = Moved();
            var ice = board.CurrentBlockSpaceGrid[0, 0];
            // Removing the ice by a match clears TempIceBlocks and sets IceDestroyed on the
            // context. By the rule checked above, that flag stops any spread later in the same
            // turn.
            ice.CurrentBlock.RemoveBlock(context, board.CurrentBlockSpaceGrid, board, ExplodeReason.Match);
            Assert.Empty(board.TempIceBlocks);
            Assert.Equal(true, context[TurnSessionContextKeys.IceDestroyed]);
        }

        [Fact]
        public void ComboHintsRaiseEachGroupOfJoinedSpecialsOnce()
        {
            Host.Reset();
            // At y 0, T(0,0) and R(1,0) touch and form a group of two. Column x 3 has rotors at y
            // 0, 1 and 2, forming a group of three. T(0,2) has a cube below it and stays alone,
            // and the toy Y(2,1) does not count. The result is one event with two groups.
            var board = Make("T..R", "c.YR", "TRcR");
            List<List<BlockSpace>> hints = null;
            var raised = 0;
            board.OnComboHint += h => { hints = h; raised++; };
            var context = new TurnSessionContext();
            // Without BoardEdited, HandleGame raises no hint, as the next test shows.
            context[TurnSessionContextKeys.BoardEdited] = true;
            new ComboHintHandler().HandleGame(board, context);

            Assert.Equal(1, raised);
            Assert.Equal(2, hints.Count);
            Assert.Equal(new[] { 2, 3 }, new[] { hints[0].Count, hints[1].Count });
            Assert.Contains(board.CurrentBlockSpaceGrid[1, 0], hints[0]);
            Assert.All(hints[1], bs => Assert.Equal(3, bs.X));
        }

        [Fact]
        public void ComboHintsSkippedUnlessEditedOrForcedAndWhileBucketsOrAiItems()
        {
            Host.Reset();
            var board = Make("TT", "c.");
            var raised = new List<int>();
            board.OnComboHint += h => raised.Add(h.Count);
            var handler = new ComboHintHandler();
            var context = new TurnSessionContext();

            // The context lacks BoardEdited, so nothing is raised. Passing true to HandleComboHint
            // forces the hint and yields the single TT group.
            handler.HandleGame(board, context);
            Assert.Empty(raised);
            handler.HandleComboHint(board, context, true);
            Assert.Equal(new[] { 1 }, raised);

            context[TurnSessionContextKeys.BoardEdited] = true;
            board.BucketComboItemsQueue.Enqueue(board.CurrentBlockSpaceGrid[0, 0]);
            handler.HandleGame(board, context);
            // The queue is cleared so that the next skip comes from AIItemsGenerated alone.
            board.BucketComboItemsQueue.Clear();
            board.AIItemsGenerated = true;
            handler.HandleGame(board, context);
            Assert.Equal(new[] { 1 }, raised);

            // A lone special makes no group: the event carries an empty list.
            var lone = Make("Tc");
            lone.OnComboHint += h => raised.Add(h.Count);
            handler.HandleGame(lone, context);
            Assert.Equal(new[] { 1, 0 }, raised);
        }

        [Fact]
        public void IceSparesToysAndCinnamonnedTntAndAvoidsTntWhileItCan()
        {
            Host.Reset();
            // Neither a toy nor a cinnamonned TNT is taken by ice.
            Assert.Equal("", Spread(Make("IY"), Moved()));
            Assert.Equal("", Spread(Make("IK"), Moved()));
            // Ten runs: each time, the ice at x 1 takes the cube at x 2 and leaves the TNT at x 0.
            for (var i = 0; i < 10; i++)
            {
                var board = Make("TIc");
                Spread(board, Moved());
                Assert.IsType<TntBlock>(board.CurrentBlockSpaceGrid[0, 0].CurrentBlock);
                Assert.IsType<IceBlock>(board.CurrentBlockSpaceGrid[2, 0].CurrentBlock);
            }
            // When TNT is the only neighbour, the ice does take it.
            var onlyTnt = Make("IT");
            Assert.Equal("ice 01,Ice", Spread(onlyTnt, Moved()));
            Assert.IsType<IceBlock>(onlyTnt.CurrentBlockSpaceGrid[1, 0].CurrentBlock);
        }

        [Fact]
        public void ToyGoalsAndGoalIconsMapToPanelSprites()
        {
            Host.Reset();
            Assert.Equal(ToyGoal.ToyGoal3, BlockType.Toy3.AsToyGoal());
            Assert.Equal(ToyGoal.None, BlockType.Rotor.AsToyGoal());
            Assert.Equal(BoardItemKeys.ToyBlockMk, BlockType.ToyMk.AsBoardItemKey());
            Assert.Equal(BoardItemKeys.ToyBlock5, ToyGoal.ToyGoal5.AsBoardItemKey());

            // The sprite chosen does not follow the goal's number: ToyGoal2 shows Toy4 and
            // ToyGoal1 shows Toy3.
            var panel = Host.Build<GoalsPanel>().GetComponent<GoalsPanel>();
            Assert.Same(panel.Brownie, GoalUiHelper.GetGoalSprite(CollectGoal.Bowling, panel));
            Assert.Same(panel.Rock, GoalUiHelper.GetGoalSprite(CollectGoal.Piggy, panel));
            Assert.Same(panel.Lego, GoalUiHelper.GetGoalSprite(CollectGoal.GreenLegoBlock, panel));
            Assert.Same(panel.BlueCube, GoalUiHelper.GetGoalSprite(CollectGoal.TimeUp, panel));
            Assert.Same(panel.Toy4, GoalUiHelper.GetGoalSprite(ToyGoal.ToyGoal2, panel));
            Assert.Same(panel.Toy3, GoalUiHelper.GetGoalSprite(ToyGoal.ToyGoal1, panel));

            // The PinWheel sprite follows which pinwheel blocks have been created. With only a
            // PinWheelBlock6 it is PinWheel[1]; after a PinWheelBlock4 is also placed, it is
            // PinWheel[0].
            var board = new Board(2, 1);
            LevelFactory.InitBlockSpace(board, BlockType.PinWheelBlock6, board.CurrentBlockSpaceGrid[0, 0], null, -1, -1, -1, -1);
            Assert.Same(panel.PinWheel[1], GoalUiHelper.GetGoalSprite(CollectGoal.PinWheel, panel));
            LevelFactory.InitBlockSpace(board, BlockType.PinWheelBlock4, board.CurrentBlockSpaceGrid[1, 0], null, -1, -1, -1, -1);
            Assert.Same(panel.PinWheel[0], GoalUiHelper.GetGoalSprite(CollectGoal.PinWheel, panel));
            Assert.NotSame(panel.PinWheel[0], panel.PinWheel[1]);
        }
    }
}
