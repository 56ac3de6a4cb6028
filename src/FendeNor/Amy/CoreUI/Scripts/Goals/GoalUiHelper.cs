/*
 * Maps goal enum values to the sprites held on a GoalsPanel, so goal UI can show the matching
 * icon. Two static overloads, one taking a CollectGoal and one taking a ToyGoal, each switch on
 * the value and return a field of the panel passed in. The class keeps no state of its own. The
 * one outside input is the static pin wheel flag on PinWheelBlock, read at call time for the
 * PinWheel goal, so that sprite can change between calls.
 */
using FendeNor.Amy.Core;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Goals
{
    public class GoalUiHelper : MonoBehaviour
    {
        /// <summary>
        /// Returns the panel sprite for a collect goal by switching on the enum value, with no
        /// caching. A null goalsPanel throws NullReferenceException when its field is read.
        /// </summary>
        public static Sprite GetGoalSprite(CollectGoal collectGoal, GoalsPanel goalsPanel)
        {
            switch (collectGoal)
            {
                case CollectGoal.RedCube:
                    return goalsPanel.RedCube;
                case CollectGoal.YellowCube:
                    return goalsPanel.YellowCube;
                case CollectGoal.PurpleCube:
                    return goalsPanel.PurpleCube;
                case CollectGoal.OrangeCube:
                    return goalsPanel.OrangeCube;
                case CollectGoal.GreeenCube:
                    return goalsPanel.GreeenCube;
                // All six colored Lego block goals share the single Lego sprite, as does the plain
                // Lego goal further down. ColorLegoBlock is the only Lego-type goal that reads its
                // own sprite, ColorLego.
                case CollectGoal.BlueLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.RedLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.YellowLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.PurpleLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.OrangeLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.GreenLegoBlock:
                    return goalsPanel.Lego;
                case CollectGoal.Waffle:
                    return goalsPanel.Waffle;
                case CollectGoal.Cinnamon:
                    return goalsPanel.Cinnamon;
                case CollectGoal.ColorLegoBlock:
                    return goalsPanel.ColorLego;
                case CollectGoal.MoveBomb:
                    return goalsPanel.MoveBomb;
                case CollectGoal.TimeBlock:
                    return goalsPanel.TimeBlock;
                case CollectGoal.BeachBall:
                    return goalsPanel.Beachball;
                case CollectGoal.EasterEgg:
                    return goalsPanel.EasterEgg;
                case CollectGoal.Pumpkin:
                    return goalsPanel.Pumpkin;
                // Bowling returns the panel's Brownie sprite and Piggy returns its Rock sprite, so
                // changing either panel field changes what those goals display.
                case CollectGoal.Bowling:
                    return goalsPanel.Brownie;
                case CollectGoal.ColorBowling:
                    return goalsPanel.ColorBowling;
                case CollectGoal.GiftItem:
                    return goalsPanel.GiftItem;
                case CollectGoal.Lego:
                    return goalsPanel.Lego;
                case CollectGoal.Rotor:
                    return goalsPanel.Rotor;
                case CollectGoal.Bucket:
                    return goalsPanel.Bucket;
                case CollectGoal.Tnt:
                    return goalsPanel.Tnt;
                case CollectGoal.Ice:
                    return goalsPanel.Ice;
                case CollectGoal.Piggy:
                    return goalsPanel.Rock;
                case CollectGoal.MetalLego:
                    return goalsPanel.MetalLego;
                // Reads the static flag at the moment of the call: true picks PinWheel[1], false
                // picks PinWheel[0]. The array therefore needs two entries whenever the flag can
                // be true. The returned icon follows the flag's current value rather than anything
                // passed in.
                case CollectGoal.PinWheel:
                    return PinWheelBlock.LatestCreatePinWheelBlockHasSixLeaves
                        ? goalsPanel.PinWheel[1]
                        : goalsPanel.PinWheel[0];
                case CollectGoal.MagicHat:
                    return goalsPanel.MagicHat;
                case CollectGoal.ColorChangingCubeGoalYellow:
                    return goalsPanel.ColorChangingYellow;
                case CollectGoal.ColorChangingCubeGoalRed:
                    return goalsPanel.ColorChangingRed;
                case CollectGoal.ColorChangingCubeGoalBlue:
                    return goalsPanel.ColorChangingBlue;
                case CollectGoal.ColorChangingCubeGoalGreen:
                    return goalsPanel.ColorChangingGreen;
                case CollectGoal.ColorChangingCubeGoalPurple:
                    return goalsPanel.ColorChangingPurpleCube;
                case CollectGoal.ColorChangingCubeGoalOrange:
                    return goalsPanel.ColorChangingOrange;
                case CollectGoal.Toast:
                    return goalsPanel.Toast;
                case CollectGoal.CandyJar:
                    return goalsPanel.CandyJar;
                case CollectGoal.Heart:
                    return goalsPanel.HeartItem;
                case CollectGoal.gold:
                    return goalsPanel.GoldItem;
                case CollectGoal.diamond:
                    return goalsPanel.DiamondItem;
                case CollectGoal.BigWinItem:
                    return goalsPanel.BigWin;
                case CollectGoal.Ufo:
                    return goalsPanel.Ufo;
                // Any CollectGoal without its own case falls through to BlueCube, including
                // integers cast to the enum outside its defined members.
                default:
                    return goalsPanel.BlueCube;
            }
        }

        /// <summary>
        /// Toy-goal overload with the same switch-on-value lookup against the panel's toy sprites.
        /// </summary>
        public static Sprite GetGoalSprite(ToyGoal toyGoal, GoalsPanel goalsPanel)
        {
            switch (toyGoal)
            {
                // Enum suffixes and sprite numbers do not line up. ToyGoal2 shows Toy4, ToyGoal3
                // shows Toy1 and ToyGoal4 shows Toy2, while ToyGoal5 through ToyGoal8 match their
                // numbers.
                case ToyGoal.ToyGoal2:
                    return goalsPanel.Toy4;
                case ToyGoal.ToyGoal3:
                    return goalsPanel.Toy1;
                case ToyGoal.ToyGoal4:
                    return goalsPanel.Toy2;
                case ToyGoal.ToyGoal5:
                    return goalsPanel.Toy5;
                case ToyGoal.ToyGoal6:
                    return goalsPanel.Toy6;
                case ToyGoal.ToyGoal7:
                    return goalsPanel.Toy7;
                case ToyGoal.ToyGoal8:
                    return goalsPanel.Toy8;
                case ToyGoal.ToyGoalMk:
                    return goalsPanel.ToyMk;
                // Any toy goal without a case, such as an out-of-range cast value, shows Toy3.
                default:
                    return goalsPanel.Toy3;
            }
        }
    }
}
