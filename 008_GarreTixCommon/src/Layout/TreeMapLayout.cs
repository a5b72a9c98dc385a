using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.Layout
{
    /// <summary>
    /// Divides a rectangle among weighted items so that each gets an area in proportion to its
    /// weight: the largest items are split off until about splitRatio of the weight is reached,
    /// the two parts share the rectangle along its width (or height), and each part is divided
    /// the other way in turn.
    /// </summary>
    public static class TreeMapLayout
    {
        public static List<KeyValuePair<T, RectangleF>> GetHorizontalTreeMapAreas<T>(RectangleF bounds, List<KeyValuePair<T, decimal>> items, decimal splitRatio)
        {
            var result = new List<KeyValuePair<T, RectangleF>>();
            Split(bounds, items.OrderByDescending(i => i.Value).ToList(), splitRatio, true, result);
            return result;
        }

        public static List<KeyValuePair<T, RectangleF>> GetVerticalTreeMapAreas<T>(RectangleF bounds, List<KeyValuePair<T, decimal>> items, decimal splitRatio)
        {
            var result = new List<KeyValuePair<T, RectangleF>>();
            Split(bounds, items.OrderByDescending(i => i.Value).ToList(), splitRatio, false, result);
            return result;
        }

        private static void Split<T>(RectangleF bounds, List<KeyValuePair<T, decimal>> items, decimal splitRatio, bool horizontal, List<KeyValuePair<T, RectangleF>> result)
        {
            if (items.Count == 0)
                return;
            if (items.Count == 1)
            {
                result.Add(new KeyValuePair<T, RectangleF>(items[0].Key, bounds));
                return;
            }
            decimal total = items.Sum(i => Math.Max(0, i.Value));
            int count = 1;
            decimal first = Math.Max(0, items[0].Value);
            while (count < items.Count - 1 && total > 0 && first < total * splitRatio)
                first += Math.Max(0, items[count++].Value);
            float share = total > 0 ? (float)(first / total) : (float)count / items.Count;
            RectangleF firstBounds, secondBounds;
            if (horizontal)
            {
                firstBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width * share, bounds.Height);
                secondBounds = new RectangleF(firstBounds.Right, bounds.Y, bounds.Width - firstBounds.Width, bounds.Height);
            }
            else
            {
                firstBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height * share);
                secondBounds = new RectangleF(bounds.X, firstBounds.Bottom, bounds.Width, bounds.Height - firstBounds.Height);
            }
            Split(firstBounds, items.Take(count).ToList(), splitRatio, !horizontal, result);
            Split(secondBounds, items.Skip(count).ToList(), splitRatio, !horizontal, result);
        }
    }
}
