/*
 * Shuffles any list in place, drawing from one Random shared by all calls.
 */
using System;
using System.Collections.Generic;

namespace RecipeApp.Helpers
{
    public static class RandomizeList
    {
        static readonly Random random = new Random();

        /// <summary>
        /// Shuffles the list in place (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(IList<T> list)
        {
            for (var i = list.Count - 1; i > 0; i--)
            {
                // Next(i + 1) yields 0 to i, so an element may stay where it is; lists of zero or
                // one item are left unchanged.
                var j = random.Next(i + 1);
                var item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}
