/*
 * Random draws from one shared System.Random, for single numbers and for shuffling a list in
 * place.
 */
using System;
using System.Collections.Generic;

namespace FendeNor.Amy.Core.Helpers
{
    public static class Statistics
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// A random number from 0 to n - 1.
        /// </summary>
        public static int Next(int n)
        {
            return random.Next(n);
        }

        public static void Shuffle<T>(IList<T> list)
        {
            // Fisher–Yates: working from the end, each slot swaps with a random slot at or below
            // it, and lists under two items stay unchanged.
            for (var i = list.Count - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                var tmp = list[i];
                list[i] = list[j];
                list[j] = tmp;
            }
        }
    }
}
