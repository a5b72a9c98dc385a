/*
 * Measures lists of diagram elements for layout work: it sums widths or heights with a fixed gap
 * between neighbours, takes the largest single width or height, and finds the enclosing rectangle
 * of a set of element bounds or outline bounds. ElementPair holds a from element and a to element
 * together.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    public static class DiagramMeasure
    {
        /// <summary>
        /// Adds each width plus the gap, then removes one gap, so widths 10, 20 and 30 with offset
        /// 5 give 75 - 5 = 70, which is 60 plus two gaps.
        /// </summary>
        public static float GetTotalWidth(List<IConcreteDiagramElement> elements, float offset = 0)
        {
            float totalWidth = 0;
            if (elements.Count > 0)
            {
                foreach (IConcreteDiagramElement element in elements)
                {
                    totalWidth += element.Bounds.Width + offset;
                }

                // The loop adds one gap more than there are spaces between elements. An empty list
                // skips this step and returns 0 rather than -offset.
                totalWidth -= offset;
            }
            return totalWidth;
        }

        /// <summary>
        /// Works the same way as GetTotalWidth, but on heights.
        /// </summary>
        public static float GetTotalHeight(List<IConcreteDiagramElement> elements, float offset = 0)
        {
            float totalHeight = 0;
            if (elements.Count > 0)
            {
                foreach (IConcreteDiagramElement element in elements)
                {
                    totalHeight += element.Bounds.Height + offset;
                }

                totalHeight -= offset;
            }
            return totalHeight;
        }

        public static float GetMaxHeight(List<IConcreteDiagramElement> elements)
        {
            // Returns 0 for an empty list because Enumerable.Max throws on an empty sequence.
            if (elements.Count == 0) return 0;
            return elements.Max(x => x.Bounds.Height);
        }

        public static float GetMaxWidth(List<IConcreteDiagramElement> elements)
        {
            if (elements.Count == 0) return 0;
            return elements.Max(x => x.Bounds.Width);
        }

        public static RectangleF GetBounds(IEnumerable<IConcreteDiagramElement> elements)
        {
            // These start values are outside the coordinate range of ordinary elements, so the
            // first element replaces all four of them.
            int left = 1073741823;
            int top = 1073741823;
            int right = -1073741824;
            int bottom = -1073741824;

            foreach (IConcreteDiagramElement element in elements)
            {
                // Each edge is rounded up to a whole number, so the result has integer
                // coordinates.
                if (element.Bounds.Left < left) left = (int)System.Math.Ceiling(element.Bounds.Left);
                if (element.Bounds.Top < top) top = (int)System.Math.Ceiling(element.Bounds.Top);
                if (element.Bounds.Right > right) right = (int)System.Math.Ceiling(element.Bounds.Right);
                if (element.Bounds.Bottom > bottom) bottom = (int)System.Math.Ceiling(element.Bounds.Bottom);
            }

            // The integer Rectangle is converted implicitly to the RectangleF return type.
            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Works like GetBounds, but reads each element's OutlineBounds instead of its Bounds.
        /// </summary>
        public static RectangleF GetOutlineBounds(IEnumerable<IConcreteDiagramElement> elements)
        {
            int left = 1073741823;
            int top = 1073741823;
            int right = -1073741824;
            int bottom = -1073741824;

            foreach (IConcreteDiagramElement element in elements)
            {
                if (element.OutlineBounds.Left < left) left = (int)System.Math.Ceiling(element.OutlineBounds.Left);
                if (element.OutlineBounds.Top < top) top = (int)System.Math.Ceiling(element.OutlineBounds.Top);
                if (element.OutlineBounds.Right > right) right = (int)System.Math.Ceiling(element.OutlineBounds.Right);
                if (element.OutlineBounds.Bottom > bottom) bottom = (int)System.Math.Ceiling(element.OutlineBounds.Bottom);
            }

            return new Rectangle(left, top, right - left, bottom - top);
        }
    }

    public class ElementPair
    {
        public IConcreteDiagramElement FromItem { get; set; }
        public IConcreteDiagramElement ToItem { get; set; }

        public ElementPair(IConcreteDiagramElement fromItem, IConcreteDiagramElement toItem)
        {
            FromItem = fromItem;
            ToItem = toItem;
        }
    }
}
