/*
 * Holds the sprite for each goal icon the goal panel can show, as public fields Unity serializes
 * with the component. It has no logic of its own: every icon is a separate field, apart from the
 * two-slot PinWheel array.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Goals
{
    /// <summary>
    /// The goal icons of the level's goal panel (GoalUiHelper). PinWheel holds the other icon at 0
    /// and the six-leaf icon at 1.
    /// </summary>
    public class GoalsPanel : MonoBehaviour
    {
        public Sprite BlueCube;
        public Sprite RedCube;
        public Sprite YellowCube;
        public Sprite PurpleCube;
        public Sprite OrangeCube;
        public Sprite GreeenCube;
        public Sprite Lego;
        public Sprite ColorLego;
        public Sprite MetalLego;
        public Sprite Waffle;
        public Sprite Cinnamon;
        public Sprite MoveBomb;
        public Sprite TimeBlock;
        public Sprite Beachball;
        public Sprite EasterEgg;
        public Sprite Pumpkin;
        public Sprite Brownie;
        public Sprite ColorBowling;
        public Sprite GiftItem;
        public Sprite Rotor;
        public Sprite Bucket;
        public Sprite Tnt;
        public Sprite Ice;
        public Sprite Rock;
        /// <summary>
        /// The initializer only creates two empty slots. The sprites still have to be assigned, and
        /// an array saved with the scene may replace it with another length.
        /// </summary>
        public Sprite[] PinWheel = new Sprite[2];
        public Sprite MagicHat;
        /// <summary>
        /// One sprite for each colour a color-changing item can take, beside the plain cube sprites
        /// above.
        /// </summary>
        public Sprite ColorChangingYellow;
        public Sprite ColorChangingRed;
        public Sprite ColorChangingBlue;
        public Sprite ColorChangingGreen;
        public Sprite ColorChangingPurpleCube;
        public Sprite ColorChangingOrange;
        public Sprite Toast;
        public Sprite CandyJar;
        public Sprite HeartItem;
        public Sprite GoldItem;
        public Sprite DiamondItem;
        public Sprite BigWin;
        public Sprite Ufo;
        /// <summary>
        /// Eight numbered toy sprites follow, then ToyMk as a separate one.
        /// </summary>
        public Sprite Toy1;
        public Sprite Toy2;
        public Sprite Toy3;
        public Sprite Toy4;
        public Sprite Toy5;
        public Sprite Toy6;
        public Sprite Toy7;
        public Sprite Toy8;
        public Sprite ToyMk;
    }
}
