/*
 * Picks random elements from a list: a single element, several without repetition, or several with
 * repetition. A new Random instance is created for every draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace GarreTix.Common.Utils
{
    public static class RandomUtils
    {
        public static T GetRandomItem<T>(List<T> items)
        {
            Random random = new Random();
            // For an empty list, Next(0, 0) returns 0, so items[0] throws.
            int index = random.Next(0, items.Count);
            var item = items[index];
            return item;
        }

        /// <summary>
        /// Draws from a copy and removes each pick, so no position is chosen twice and the input
        /// list stays untouched. count is capped at items.Count, and zero or a negative count gives
        /// an empty list.
        /// </summary>
        public static List<T> GetRandomItems<T>(List<T> items, int count)
        {
            if(count >= items.Count)
            {
                count = items.Count;
            }

            List<T> result = new List<T>();
            List<T> remainingItems = new List<T>(items);
            for (int i = 0; i < count; i++)
            {
                Random random = new Random();
                int index = random.Next(0, remainingItems.Count);
                var item = remainingItems[index];
                result.Add(item);
                remainingItems.RemoveAt(index);
            }

            return result;
        }

        /// <summary>
        /// Each draw picks from the full list, so elements can repeat; a count of 0 gives an empty
        /// list.
        /// </summary>
        public static List<T> GetRandomItemsRepeating<T>(List<T> items, int count)
        {
            List<T> result = new List<T>();
            for (int i = 0; i < count; i++)
            {
                Random random = new Random();
                int index = random.Next(0, items.Count);
                var item = items[index];
                result.Add(item);
            }

            return result;
        }
    }
}
