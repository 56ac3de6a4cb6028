/*
 * Maps toy block types and toy goals to board item keys, and maps toy block types to toy goals.
 * The three switches run in parallel: Toy1 to Toy8 and ToyMk pair with ToyGoal1 to ToyGoal8 and
 * ToyGoalMk, and with ToyBlock1 to ToyBlock8 and ToyBlockMk. ToyGoalComparer lets ToyGoal serve as
 * a key in hashed collections by comparing values directly and hashing them as their integers.
 */
using System.Collections.Generic;

using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// Each member hashes to its underlying integer, e.g. ToyGoalMk to 8 and None to 9, so distinct
    /// members never share a hash.
    /// </summary>
    public struct ToyGoalComparer : IEqualityComparer<ToyGoal>
    {
        public bool Equals(ToyGoal x, ToyGoal y)
        {
            return x == y;
        }

        public int GetHashCode(ToyGoal obj)
        {
            return (int)obj;
        }
    }

    public static class ToyGoalExtension
    {
        /// <summary>
        /// Only the nine toy block types have their own key; every other type takes the default
        /// branch.
        /// </summary>
        public static BoardItemKeys AsBoardItemKey(this BlockType toyBlockType)
        {
            switch (toyBlockType)
            {
                case BlockType.Toy1:
                    return BoardItemKeys.ToyBlock1;

                case BlockType.Toy2:
                    return BoardItemKeys.ToyBlock2;

                case BlockType.Toy3:
                    return BoardItemKeys.ToyBlock3;

                case BlockType.Toy4:
                    return BoardItemKeys.ToyBlock4;

                case BlockType.Toy5:
                    return BoardItemKeys.ToyBlock5;

                case BlockType.Toy6:
                    return BoardItemKeys.ToyBlock6;

                case BlockType.Toy7:
                    return BoardItemKeys.ToyBlock7;

                case BlockType.Toy8:
                    return BoardItemKeys.ToyBlock8;

                case BlockType.ToyMk:
                    return BoardItemKeys.ToyBlockMk;

                // Any non-toy block type also yields ToyBlock1, so this result alone cannot tell a
                // non-toy type apart from Toy1.
                default:
                    return BoardItemKeys.ToyBlock1;
            }
        }

        /// <summary>
        /// Same key mapping as the BlockType overload, keyed by goal instead of block type.
        /// </summary>
        public static BoardItemKeys AsBoardItemKey(this ToyGoal toyGoal)
        {
            switch (toyGoal)
            {
                case ToyGoal.ToyGoal1:
                    return BoardItemKeys.ToyBlock1;

                case ToyGoal.ToyGoal2:
                    return BoardItemKeys.ToyBlock2;

                case ToyGoal.ToyGoal3:
                    return BoardItemKeys.ToyBlock3;

                case ToyGoal.ToyGoal4:
                    return BoardItemKeys.ToyBlock4;

                case ToyGoal.ToyGoal5:
                    return BoardItemKeys.ToyBlock5;

                case ToyGoal.ToyGoal6:
                    return BoardItemKeys.ToyBlock6;

                case ToyGoal.ToyGoal7:
                    return BoardItemKeys.ToyBlock7;

                case ToyGoal.ToyGoal8:
                    return BoardItemKeys.ToyBlock8;

                case ToyGoal.ToyGoalMk:
                    return BoardItemKeys.ToyBlockMk;

                // ToyGoal.None and any value outside the enum also map to ToyBlock1.
                default:
                    return BoardItemKeys.ToyBlock1;
            }
        }

        /// <summary>
        /// Unlike the key mappings, this one reports non-toy types distinctly instead of defaulting
        /// to the first toy.
        /// </summary>
        public static ToyGoal AsToyGoal(this BlockType toyBlockType)
        {
            switch (toyBlockType)
            {
                case BlockType.Toy1:
                    return ToyGoal.ToyGoal1;

                case BlockType.Toy2:
                    return ToyGoal.ToyGoal2;

                case BlockType.Toy3:
                    return ToyGoal.ToyGoal3;

                case BlockType.Toy4:
                    return ToyGoal.ToyGoal4;

                case BlockType.Toy5:
                    return ToyGoal.ToyGoal5;

                case BlockType.Toy6:
                    return ToyGoal.ToyGoal6;

                case BlockType.Toy7:
                    return ToyGoal.ToyGoal7;

                case BlockType.Toy8:
                    return ToyGoal.ToyGoal8;

                case BlockType.ToyMk:
                    return ToyGoal.ToyGoalMk;

                default:
                    // Every other block type returns None, which callers can test to skip non-toy
                    // blocks.
                    return ToyGoal.None;
            }
        }
    }
}
