/*
 * Indexes a diagram's non-relation elements by their bounds and answers spatial queries about
 * them: which element lies nearest to a rectangle on each side, which elements are first met
 * looking out from a line, and how far apart neighbouring elements are. The constructor takes a
 * snapshot of the diagram's elements into boxes and into four lists sorted by left, right, top and
 * bottom edge. Elements added or removed later are not seen until a new navigator is built.
 * Nearest-element searches first keep elements that overlap the rectangle's span on the other
 * axis, then pick the closest edge, and an enclosing element counts as a neighbour measured from
 * its inner edge. The distance methods wrap results in DistanceInfo, ordering each pair so the gap
 * runs from the first item to the second, left to right or top to bottom, which is what
 * GetInfoLine draws.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.Diagramming.Guides;

namespace ElleRen.DiagramControl
{
    public class DiagramNavigator
    {
        /// <summary>
        /// Four edge-sorted copies of boxes, ascending by top, bottom, left and right edge. Only
        /// the private binary searches read them, and they keep the order from build time even if
        /// an element's bounds change later.
        /// </summary>
        private List<IConcreteDiagramElement> yOrderedItems = new List<IConcreteDiagramElement>();
        private List<IConcreteDiagramElement> bottomOrderedItems = new List<IConcreteDiagramElement>();
        private List<IConcreteDiagramElement> xOrderedItems = new List<IConcreteDiagramElement>();
        private List<IConcreteDiagramElement> rightOrderedItems = new List<IConcreteDiagramElement>();
        /// <summary>
        /// Every diagram element that is not a ConcreteRelation, minus the excluded ones; all
        /// public queries scan this list.
        /// </summary>
        private List<IConcreteDiagramElement> boxes = new List<IConcreteDiagramElement>();
        private Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
            // Assigning a new diagram does not rebuild the index; boxes and the sorted lists still
            // describe the diagram given to the constructor.
            set { diagram = value; }
        }

        /// <summary>
        /// Elements removed from the index while it is built; null means none.
        /// </summary>
        private List<IConcreteDiagramElement> excludedElements;

        public List<IConcreteDiagramElement> ExcludedElements
        {
            get { return excludedElements; }
            set 
            {
                // A null value clears the exclusions; any other list is copied, so later edits to
                // the caller's list don't reach the navigator.
                if (value == null)
                {
                    excludedElements = value;
                }
                else
                {
                    excludedElements = new List<IConcreteDiagramElement>(value);
                }
            }
        }

        public List<IConcreteDiagramElement> Boxes
        {
            get { return boxes; }
            // Replacing the list changes what the queries scan, but the four sorted lists are not
            // rebuilt from it.
            set { boxes = value; }
        }

        public DiagramNavigator(Diagram diagram)
        {
            this.diagram = diagram;
            // The index is built here once, from the diagram's elements at this moment.
            BuildDiagramIndex();
        }

        private void BuildDiagramIndex()
        {
            // Works on a copy, so the removals below act on this list and not on
            // diagram.AllElements.
            List<IConcreteDiagramElement> allElements = new List<IConcreteDiagramElement>(this.diagram.AllElements);
            // With no elements the method returns before any list is assigned, leaving boxes and
            // the sorted lists as the empty lists set by the field initializers.
            if (allElements.Count == 0)
            {
                return;
            }
            if (excludedElements != null)
            {
                foreach (IConcreteDiagramElement elem in excludedElements)
                {
                    // List.Remove drops only the first equal entry and does nothing for an element
                    // that is not present.
                    allElements.Remove(elem);
                }
            }
            // Relations are left out, so every query below works only on the remaining elements.
            boxes = allElements.Where(x => (!(x is ConcreteRelation))).ToList();
            xOrderedItems = boxes.OrderBy(x => x.Bounds.X).ToList();
            rightOrderedItems = boxes.OrderBy(x => x.Bounds.Right).ToList();
            yOrderedItems = boxes.OrderBy(x => x.Bounds.Y).ToList();
            bottomOrderedItems = boxes.OrderBy(x => x.Bounds.Bottom).ToList();
        }

        /// <summary>
        /// Among elements overlapping bounds vertically, returns the one whose edge lies closest on
        /// the left, or null if there is none. Two kinds qualify: elements wholly to the left
        /// (Right &lt; bounds.X) and elements containing DrawingUtils.InflateRectangle(bounds, 2f).
        /// A plain neighbour is ranked by its right edge and an encloser by its left edge, highest
        /// first. Example: bounds X=100..150, a neighbour with Right=80 and an encloser spanning
        /// 20..300 get keys 80 and 20, so the neighbour wins; without it the encloser is returned.
        /// </summary>
        public IConcreteDiagramElement GetNearestElementOnLeft(RectangleF bounds)
        {
            float elementX = bounds.X;
            // The strict comparison keeps out elements that touch or overlap bounds from the left;
            // PLINQ runs the filter and ordering in parallel.
            return GetAllItemsVerticallyBetween(bounds.Y, bounds.Bottom).
                AsParallel().Where(x => (x.Bounds.Right < elementX) ||
                    (x.Bounds.Contains(DrawingUtils.InflateRectangle(bounds, 2f)))).
                OrderByDescending(x =>
                    { 
                        // Testing Contains against bounds itself, not the inflated rectangle,
                        // picks the inner edge for enclosers so the gap is measured inside them.
                        if (x.Bounds.Contains(bounds))
                        {
                            return x.Bounds.Left;
                        }
                        else
                        {
                            return x.Bounds.Right;
                        }
                    }).FirstOrDefault();
        }

        /// <summary>
        /// Mirror of GetNearestElementOnLeft: qualifies elements starting strictly right of
        /// bounds.Right or enclosing the inflated bounds, ranks neighbours by left edge and
        /// enclosers by right edge, and returns the lowest key, or null.
        /// </summary>
        public IConcreteDiagramElement GetNearestElementOnRight(RectangleF bounds)
        {
            float elementRight = bounds.Right;
            return GetAllItemsVerticallyBetween(bounds.Y, bounds.Bottom).
                AsParallel().Where(x => (x.Bounds.X > elementRight) ||
                    (x.Bounds.Contains(DrawingUtils.InflateRectangle(bounds, 2f)))).
                OrderBy(x =>
                { 
                    if (x.Bounds.Contains(bounds))
                    {
                        return x.Bounds.Right;
                    }
                    else
                    {
                        return x.Bounds.X;
                    }
                }).FirstOrDefault();
        }

        /// <summary>
        /// Same search on the vertical axis among elements overlapping bounds horizontally:
        /// neighbours ending above bounds.Y are ranked by bottom, enclosers by top, highest first.
        /// </summary>
        public IConcreteDiagramElement GetNearestElementAbove(RectangleF bounds)
        {
            float elementY = bounds.Y;
            return GetAllItemsHorizontallyBetween(bounds.X, bounds.Right).
                AsParallel().Where(x => (x.Bounds.Bottom < elementY) ||
                    (x.Bounds.Contains(DrawingUtils.InflateRectangle(bounds, 2f)))).
                OrderByDescending(x =>
                {
                    if (x.Bounds.Contains(bounds))
                    {
                        return x.Bounds.Top;
                    }
                    else
                    {
                        return x.Bounds.Bottom;
                    }
                }).FirstOrDefault();
        }

        /// <summary>
        /// Neighbours starting below bounds.Bottom are ranked by their top, enclosers by their
        /// bottom, and the lowest key wins; null when none qualifies.
        /// </summary>
        public IConcreteDiagramElement GetNearestElementBelow(RectangleF bounds)
        {
            float elementBottom = bounds.Bottom;
            return GetAllItemsHorizontallyBetween(bounds.X, bounds.Right).
                AsParallel().Where(x => (x.Bounds.Y > elementBottom) ||
                    (x.Bounds.Contains(DrawingUtils.InflateRectangle(bounds, 2f)))).
                OrderBy(x =>
                    { 
                        if (x.Bounds.Contains(bounds))
                        {
                            return x.Bounds.Bottom;
                        }
                        else
                        {
                            return x.Bounds.Y;
                        }
                    }).FirstOrDefault();
        }

        /// <summary>
        /// Finds the nearest element on the left, then that element's own nearest on the left, and
        /// measures the gap between those two, not from bounds. Returns null unless both exist.
        /// Example: first neighbour at X=200 and its neighbour ending at Right=150 give 50; if the
        /// second encloses the first with Left=120, the gap is 80.
        /// </summary>
        public DistanceInfo GetDistanceBetweenTwoNearestElementsOnLeft(RectangleF bounds)
        {
            IConcreteDiagramElement otherElement = GetNearestElementOnLeft(bounds);
            if (otherElement != null)
            {
                IConcreteDiagramElement nearest2 = GetNearestElementOnLeft(otherElement.Bounds);
                if ((otherElement != null) && (nearest2 != null))
                {
                    float dist;
                    // An encloser's gap runs to its left edge, matching the key
                    // GetNearestElementOnLeft ranked it by.
                    if (nearest2.Bounds.Contains(otherElement.Bounds))
                    {
                        dist = otherElement.Bounds.X - nearest2.Bounds.Left;
                    }
                    else
                    {
                        dist = otherElement.Bounds.X - nearest2.Bounds.Right;
                    }
                    // The farther element goes first so the pair reads left to right.
                    return new DistanceInfo(nearest2, otherElement, DistanceType.Horizontal, dist);
                }
            }
            return null;
        }

        /// <summary>
        /// Same two-step search to the right; the gap runs from the first neighbour's right edge to
        /// the second's left edge, or to its right edge when the second encloses the first.
        /// </summary>
        public DistanceInfo GetDistanceBetweenTwoNearestElementsOnRight(RectangleF bounds)
        {
            IConcreteDiagramElement elem = GetNearestElementOnRight(bounds);
            if (elem != null)
            {
                IConcreteDiagramElement nearest2 = GetNearestElementOnRight(elem.Bounds);
                if ((elem != null) && (nearest2 != null))
                {
                    float dist;
                    if (nearest2.Bounds.Contains(elem.Bounds))
                    {
                        dist = nearest2.Bounds.Right - elem.Bounds.Right;
                    }
                    else
                    {
                        dist = nearest2.Bounds.X - elem.Bounds.Right;
                    }
                    return new DistanceInfo(elem, nearest2, DistanceType.Horizontal, dist);
                }
            }
            return null;
        }

        /// <summary>
        /// Two-step search upward; the pair lists the upper element first and the gap ends at the
        /// second element's bottom, or at its top when it encloses the first.
        /// </summary>
        public DistanceInfo GetDistanceBetweenTwoNearestElementsAbove(RectangleF bounds)
        {
            IConcreteDiagramElement elem = GetNearestElementAbove(bounds);
            if (elem != null)
            {
                IConcreteDiagramElement nearest2 = GetNearestElementAbove(elem.Bounds);
                if ((elem != null) && (nearest2 != null))
                {
                    float dist;
                    if (nearest2.Bounds.Contains(elem.Bounds))
                    {
                        dist = elem.Bounds.Y - nearest2.Bounds.Top;
                    }
                    else
                    {
                        dist = elem.Bounds.Y - nearest2.Bounds.Bottom;
                    }
                    return new DistanceInfo(nearest2, elem, DistanceType.Vertical, dist);
                }
            }
            return null;
        }

        /// <summary>
        /// Two-step search downward, measured from the first neighbour's bottom to the second's
        /// top, or to its bottom when the second encloses it.
        /// </summary>
        public DistanceInfo GetDistanceBetweenTwoNearestElementsBelow(RectangleF bounds)
        {
            IConcreteDiagramElement elem = GetNearestElementBelow(bounds);
            if (elem != null)
            {
                IConcreteDiagramElement nearest2 = GetNearestElementBelow(elem.Bounds);
                if ((elem != null) && (nearest2 != null))
                {
                    float dist;
                    if (nearest2.Bounds.Contains(elem.Bounds))
                    {
                        dist = nearest2.Bounds.Bottom - elem.Bounds.Bottom;
                    }
                    else
                    {
                        dist = nearest2.Bounds.Y - elem.Bounds.Bottom;
                    }
                    return new DistanceInfo(elem, nearest2, DistanceType.Vertical, dist);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns elements whose horizontal extent overlaps the closed range x1..x2, touching
        /// edges included: right edge inside, left edge inside, or the element spans the whole
        /// range. For 100..200, extents 50..120, 180..300 and 0..400 match and 210..300 does not.
        /// Expects x1 &lt;= x2. PLINQ without AsOrdered gives no particular order.
        /// </summary>
        public List<IConcreteDiagramElement> GetAllItemsHorizontallyBetween(float x1, float x2)
        {
            return this.boxes.AsParallel()
                .Where(x => (
                    ((x.Bounds.Right >= x1) && (x.Bounds.Right <= x2)) ||
                    ((x.Bounds.X >= x1) && (x.Bounds.X <= x2)) ||
                    ((x.Bounds.X <= x1) && (x.Bounds.Right >= x2))
                    )).ToList();
        }

        /// <summary>
        /// The elements first met when looking down from the horizontal line (x1, y1)-(x2, y2), no
        /// farther than maxDistance: an element that a nearer one covers across the whole look is
        /// left out. The nearest come first.
        /// </summary>
        public List<IConcreteDiagramElement> GetFirstElementsBelowLine(float x1, float y1, float x2, float y2, float maxDistance)
        {
            // Only y1 sets the line's height; a top exactly on the line has distance 0 and is
            // kept.
            return GetFirstElements(GetAllItemsHorizontallyBetween(x1, x2).Where(x => x.Bounds.Top >= y1 && x.Bounds.Top - y1 <= maxDistance),
                x => x.Bounds.Top - y1, x => x.Bounds.Left, x => x.Bounds.Right);
        }

        /// <summary>
        /// Mirror of GetFirstElementsBelowLine looking up: keeps elements whose bottom is at or
        /// above y1 within maxDistance, nearest first, dropping any whose left-right span a nearer
        /// kept element covers.
        /// </summary>
        public List<IConcreteDiagramElement> GetFirstElementsAboveLine(float x1, float y1, float x2, float y2, float maxDistance)
        {
            return GetFirstElements(GetAllItemsHorizontallyBetween(x1, x2).Where(x => x.Bounds.Bottom <= y1 && y1 - x.Bounds.Bottom <= maxDistance),
                x => y1 - x.Bounds.Bottom, x => x.Bounds.Left, x => x.Bounds.Right);
        }

        /// <summary>
        /// Looks right from x1 across y1..y2: elements overlapping that range whose left edge is at
        /// or right of x1 within maxDistance, nearest first, compared by their top-bottom spans.
        /// </summary>
        public List<IConcreteDiagramElement> GetFirstElementsOnRightOfLine(float x1, float y1, float x2, float y2, float maxDistance)
        {
            return GetFirstElements(GetAllItemsVerticallyBetween(y1, y2).Where(x => x.Bounds.Left >= x1 && x.Bounds.Left - x1 <= maxDistance),
                x => x.Bounds.Left - x1, x => x.Bounds.Top, x => x.Bounds.Bottom);
        }

        /// <summary>
        /// Looks left from x1 across y1..y2: elements whose right edge is at or left of x1 within
        /// maxDistance, nearest first, compared by their top-bottom spans.
        /// </summary>
        public List<IConcreteDiagramElement> GetFirstElementsOnLeftOfLine(float x1, float y1, float x2, float y2, float maxDistance)
        {
            return GetFirstElements(GetAllItemsVerticallyBetween(y1, y2).Where(x => x.Bounds.Right <= x1 && x1 - x.Bounds.Right <= maxDistance),
                x => x1 - x.Bounds.Right, x => x.Bounds.Top, x => x.Bounds.Bottom);
        }

        /// <summary>
        /// Walks candidates from nearest to farthest and keeps each unless an already kept element
        /// covers its whole span, starting no later and ending no earlier; partly hidden elements
        /// stay. Example spans in distance order A 0..100, B 20..80, C 50..150: B is dropped under
        /// A, C is kept as it reaches past 100. Each candidate is checked against every kept
        /// element.
        /// </summary>
        private static List<IConcreteDiagramElement> GetFirstElements(IEnumerable<IConcreteDiagramElement> candidates, Func<IConcreteDiagramElement, float> distance,
            Func<IConcreteDiagramElement, float> spanStart, Func<IConcreteDiagramElement, float> spanEnd)
        {
            var result = new List<IConcreteDiagramElement>();
            // OrderBy is stable, so equal distances keep the order the candidates arrive in, which
            // after PLINQ is unspecified.
            foreach (var candidate in candidates.OrderBy(distance))
            {
                if (!result.Any(x => spanStart(x) <= spanStart(candidate) && spanEnd(x) >= spanEnd(candidate)))
                {
                    result.Add(candidate);
                }
            }
            return result;
        }

        /// <summary>
        /// Vertical counterpart of GetAllItemsHorizontallyBetween: bottom inside y1..y2, top inside
        /// it, or the element spans it; expects y1 &lt;= y2 and returns no particular order.
        /// </summary>
        public List<IConcreteDiagramElement> GetAllItemsVerticallyBetween(float y1, float y2)
        {
            return boxes.AsParallel().
                Where(x => 
                    (((x.Bounds.Bottom >= y1) && (x.Bounds.Bottom <= y2)) ||
                    ((x.Bounds.Y >= y1) && (x.Bounds.Y <= y2)) ||
                    ((x.Bounds.Y <= y1) && (x.Bounds.Bottom >= y2)))).
                    ToList();
        }

        /// <summary>
        /// Binary search in bottomOrderedItems for the first index whose Bottom is at least y, or
        /// -1 when the list is empty or every bottom is less than y. upper always sits on an entry
        /// with Bottom &gt;= y and lower moves only onto entries below y, so once adjacent the
        /// answer is lower if it also qualifies, else upper. Example: bottoms 10, 20, 30, 40 with
        /// y=25 narrow to lower=1, upper=2 and return 2.
        /// </summary>
        private int GetIndexOfFirstItemBelow(float y)
        {
            if ((bottomOrderedItems.Count == 0) || (bottomOrderedItems[bottomOrderedItems.Count - 1].Bounds.Bottom < y))
            {
                return -1;
            }
            int lower = 0, upper = bottomOrderedItems.Count - 1;
            while (Math.Abs(lower - upper) > 1)
            {
                // Midpoint taken as an offset from lower, so the int sum of both bounds is never
                // formed.
                int avg = lower + (upper - lower) / 2;
                if (bottomOrderedItems[avg].Bounds.Bottom < y)
                {
                    lower = avg;
                }
                else
                {
                    upper = avg;
                }
            }
            // lower equals upper only for a one-entry list, since a gap of two or more always puts
            // avg strictly between them; that entry is known to qualify.
            if (lower == upper)
            {
                return lower;
            }
            else
            {
                if (bottomOrderedItems[lower].Bounds.Bottom >= y)
                    return lower;
                else
                    return upper;
            }
        }

        /// <summary>
        /// Returns -1 when yOrderedItems is empty or its smallest Y already exceeds y. Otherwise
        /// lower moves onto entries whose Y is less than y and upper onto the rest until they meet
        /// or touch; lower is returned if its Y is still less than y, else upper. Example: tops 0,
        /// 10, 20, 30 with y=15 end at lower=1, upper=2 and return 1.
        /// </summary>
        private int GetIndexOfFirstItemAbove(float y)
        {
            if ((yOrderedItems.Count == 0) || (yOrderedItems[0].Bounds.Y > y))
            {
                return -1;
            }
            int lower = 0, upper = yOrderedItems.Count - 1;
            while (Math.Abs(lower - upper) > 1)
            {
                int avg = lower + (upper - lower) / 2;
                if (yOrderedItems[avg].Bounds.Y < y)
                {
                    lower = avg;
                }
                else
                {
                    upper = avg;
                }
            }
            if (lower == upper)
            {
                return lower;
            }
            else
            {
                if (yOrderedItems[lower].Bounds.Y < y)
                    return lower;
                else
                    return upper;
            }
        }

        /// <summary>
        /// Same search as GetIndexOfFirstItemBelow over rightOrderedItems: first index whose Right
        /// is at least x, or -1 when none is.
        /// </summary>
        private int GetIndexOfFirstItemFromLeft(float x)
        {
            if ((rightOrderedItems.Count == 0) || (rightOrderedItems[rightOrderedItems.Count - 1].Bounds.Right < x))
            {
                return -1;
            }
            int lower = 0, upper = rightOrderedItems.Count - 1;
            while (Math.Abs(lower - upper) > 1)
            {
                int avg = lower + (upper - lower) / 2;
                if (rightOrderedItems[avg].Bounds.Right < x)
                {
                    lower = avg;
                }
                else
                {
                    upper = avg;
                }
            }
            if (lower == upper)
            {
                return lower;
            }
            else
            {
                if (rightOrderedItems[lower].Bounds.Right >= x)
                    return lower;
                else
                    return upper;
            }
        }

        /// <summary>
        /// Same search as GetIndexOfFirstItemAbove over xOrderedItems by left edge, returning -1
        /// when the list is empty or the smallest X exceeds x.
        /// </summary>
        private int GetIndexOfFirstFromRight(float x)
        {
            if ((xOrderedItems.Count == 0) || (xOrderedItems[0].Bounds.X > x))
            {
                return -1;
            }
            int lower = 0, upper = xOrderedItems.Count - 1;
            while (Math.Abs(lower - upper) > 1)
            {
                int avg = lower + (upper - lower) / 2;
                if (xOrderedItems[avg].Bounds.X < x)
                {
                    lower = avg;
                }
                else
                {
                    upper = avg;
                }
            }
            if (lower == upper)
            {
                return lower;
            }
            else
            {
                if (xOrderedItems[lower].Bounds.X < x)
                    return lower;
                else
                    return upper;
            }
        }

        /// <summary>
        /// Gap from bounds to its nearest neighbour on the right: the neighbour's left edge minus
        /// bounds.Right, or for an encloser its right edge minus bounds.Right. Null when nothing
        /// qualifies. The bare rectangle goes first in the pair.
        /// </summary>
        public DistanceInfo GetDistanceFromNearestOnRight(RectangleF bounds)
        {
            IConcreteDiagramElement nearest = GetNearestElementOnRight(bounds);
            if (nearest != null)
            {
                float dist;
                if (nearest.Bounds.Contains(bounds))
                {
                    dist = nearest.Bounds.Right - bounds.Right;
                }
                else
                {
                    dist = nearest.Bounds.X - bounds.Right;
                }
                return new DistanceInfo(bounds, nearest, DistanceType.Horizontal, dist);
            }
            return null;
        }

        /// <summary>
        /// Gap from the nearest neighbour on the left to bounds.X, measured from the neighbour's
        /// right edge or an encloser's left edge; the element is placed first in the pair.
        /// </summary>
        public DistanceInfo GetDistanceFromNearestOnLeft(RectangleF bounds)
        {
            IConcreteDiagramElement nearest = GetNearestElementOnLeft(bounds);
            if (nearest != null)
            {
                float dist;
                if (nearest.Bounds.Contains(bounds))
                {
                    dist = bounds.X - nearest.Bounds.Left;
                }
                else
                {
                    dist = bounds.X - nearest.Bounds.Right;
                }
                return new DistanceInfo(nearest, bounds, DistanceType.Horizontal, dist);
            }
            return null;
        }

        /// <summary>
        /// Gap from the nearest element above to bounds.Y, measured from its bottom, or from its
        /// top when it encloses bounds; null when none.
        /// </summary>
        public DistanceInfo GetDistanceFromNearestAbove(RectangleF bounds)
        {
            IConcreteDiagramElement nearest = GetNearestElementAbove(bounds);
            if (nearest != null)
            {
                float dist;
                if (nearest.Bounds.Contains(bounds))
                {
                    dist = bounds.Y - nearest.Bounds.Top;
                }
                else
                {
                    dist = bounds.Y - nearest.Bounds.Bottom;
                }
                return new DistanceInfo(nearest, bounds, DistanceType.Vertical, dist);
            }
            return null;
        }

        /// <summary>
        /// Gap from bounds.Bottom down to the nearest element's top, or to its bottom when it
        /// encloses bounds; null when none.
        /// </summary>
        public DistanceInfo GetDistanceFromNearestBelow(RectangleF bounds)
        {
            IConcreteDiagramElement nearest = GetNearestElementBelow(bounds);
            if (nearest != null)
            {
                float dist;
                if (nearest.Bounds.Contains(bounds))
                {
                    dist = nearest.Bounds.Bottom - bounds.Bottom;
                }
                else
                {
                    dist = nearest.Bounds.Y - bounds.Bottom;
                }
                return new DistanceInfo(bounds, nearest, DistanceType.Vertical, dist);
            }
            return null;
        }
    }

    /// <summary>
    /// A measured gap between two items, each an element or a bare rectangle, held as an
    /// ElementBoundsPair with the left or upper item first. Equality and hashing use the pair, the
    /// type and the exact distance; IsSnappedTo takes no part, so infos differing only in it
    /// compare equal.
    /// </summary>
    public class DistanceInfo
    {
        private float distance;

        public float Distance
        {
            get { return distance; }
            set { distance = value; }
        }
        private DistanceType type;

        public DistanceType Type
        {
            get { return type; }
            set { type = value; }
        }

        private ElementBoundsPair pair;

        public ElementBoundsPair Pair
        {
            get { return pair; }
            set { pair = value; }
        }

        public bool IsSnappedTo {get; set;}

        public DistanceInfo(IConcreteDiagramElement item1, IConcreteDiagramElement item2, DistanceType type, float distance)
        {
            pair = new ElementBoundsPair(item1, item2);
            this.type = type;
            this.distance = distance;
        }

        public DistanceInfo(RectangleF bounds1, IConcreteDiagramElement item2, DistanceType type, float distance)
        {
            pair = new ElementBoundsPair(bounds1, item2);
            this.type = type;
            this.distance = distance;
        }

        public DistanceInfo(IConcreteDiagramElement item1, RectangleF bounds2 , DistanceType type, float distance)
        {
            pair = new ElementBoundsPair(item1, bounds2);
            this.type = type;
            this.distance = distance;
        }

        public DistanceInfo(RectangleF bounds1, RectangleF bounds2, DistanceType type, float distance)
        {
            pair = new ElementBoundsPair(bounds1, bounds2);
            this.type = type;
            this.distance = distance;
        }

        public override int GetHashCode()
        {
            // Adds the hashes of the same three parts Equals compares.
            return pair.GetHashCode() + type.GetHashCode() + distance.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Requires the exact same runtime type, so a subclass instance never equals a plain
            // DistanceInfo.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            DistanceInfo di = (DistanceInfo)obj;
            if (!di.pair.Equals(this.pair))
            {
                return false;
            }
            // Floats are compared exactly; distances differing only by rounding count as
            // different.
            if (di.distance != this.distance)
            {
                return false;
            }
            if (di.type != this.type)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the line that shows the gap, horizontal or vertical by type, between the same
        /// edges the navigator measured.
        /// </summary>
        public Line GetInfoLine()
        {
            if (type == DistanceType.Horizontal)
            {
                // Bounds1 encloses Bounds2: the line runs from the encloser's left edge to
                // Bounds2's left edge, at Bounds2's mid-height.
                if (pair.Bounds1.Contains(pair.Bounds2))
                {
                    float y = pair.Bounds2.Y + pair.Bounds2.Height / 2f;
                    return new Line(pair.Bounds1.X, y, pair.Bounds2.X, y);
                }
                else if (pair.Bounds2.Contains(pair.Bounds1))
                {
                    // Bounds2 encloses Bounds1: the line runs from Bounds1's right edge to the
                    // encloser's right edge, at Bounds1's mid-height.
                    float y = pair.Bounds1.Y + pair.Bounds1.Height / 2f;
                    return new Line(pair.Bounds1.Right, y, pair.Bounds2.Right, y);
                }
                // Separate items: Bounds1's mid-height is clamped into Bounds2's vertical range;
                // if the clamp moved it, Bounds2's mid-height clamped into Bounds1 is used
                // instead. Example: Bounds1 Y 0..100 (middle 50) and Bounds2 Y 80..200 clamp 50 to
                // 80, so Bounds2's middle 140 is clamped to 100 and the line is drawn at y=100.
                float avgy = pair.Bounds1.Y + pair.Bounds1.Height / 2f;
                float y2 = Math.Max(pair.Bounds2.Y, Math.Min(pair.Bounds2.Bottom, avgy));
                if (y2 != avgy)
                {
                    y2 = Math.Max(pair.Bounds1.Y, Math.Min(pair.Bounds1.Bottom, pair.Bounds2.Y + pair.Bounds2.Height / 2f));
                }
                return new Line(pair.Bounds1.Right, y2, pair.Bounds2.X, y2);
            }
            else
            {
                // Vertical gaps follow the same three cases on the other axis, with x taken from
                // width midpoints.
                if (pair.Bounds1.Contains(pair.Bounds2))
                {
                    float x = pair.Bounds2.X + pair.Bounds2.Width / 2f;
                    return new Line(x, pair.Bounds1.Y, x, pair.Bounds2.Y);
                }
                else if (pair.Bounds2.Contains(pair.Bounds1))
                {
                    float x = pair.Bounds1.X + pair.Bounds1.Width / 2f;
                    return new Line(x, pair.Bounds1.Bottom, x, pair.Bounds2.Bottom);
                }
                // Bounds1's centre x is clamped into Bounds2's horizontal range, falling back to
                // Bounds2's centre clamped into Bounds1 when the first clamp moved it; the line
                // then runs from Bounds1's bottom to Bounds2's top.
                float avgx = pair.Bounds1.X + pair.Bounds1.Width / 2f;
                float x2 = Math.Max(pair.Bounds2.X, Math.Min(pair.Bounds2.Right, avgx));
                if (x2 != avgx)
                {
                    x2 = Math.Max(pair.Bounds1.X, Math.Min(pair.Bounds1.Right, pair.Bounds2.X + pair.Bounds2.Width / 2f));
                }
                return new Line(x2, pair.Bounds1.Bottom, x2, pair.Bounds2.Y);
            }
        }
    }
}
