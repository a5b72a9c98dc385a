/*
 * Keeps the two ends of a measured gap, where each end is either an element or a rectangle fixed
 * when the pair is built. The four constructors cover every mix of the two, and the side not given
 * keeps its default: a null element or RectangleF.Empty. Bounds1 and Bounds2 pick the element
 * first, and Equals and GetHashCode weigh all four fields.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Guides
{
    /// <summary>
    /// The two sides of a measured distance: each an element (whose current bounds count) or a
    /// fixed rectangle. Two pairs are equal when they hold the same elements or rectangles.
    /// </summary>
    public class ElementBoundsPair
    {
        /// <summary>
        /// Null for any side that was given as a rectangle.
        /// </summary>
        private readonly IConcreteDiagramElement element1, element2;
        private readonly RectangleF bounds1, bounds2;

        public ElementBoundsPair(IConcreteDiagramElement element1, IConcreteDiagramElement element2)
        {
            this.element1 = element1;
            this.element2 = element2;
        }

        public ElementBoundsPair(RectangleF bounds1, IConcreteDiagramElement element2)
        {
            this.bounds1 = bounds1;
            this.element2 = element2;
        }

        public ElementBoundsPair(IConcreteDiagramElement element1, RectangleF bounds2)
        {
            this.element1 = element1;
            this.bounds2 = bounds2;
        }

        public ElementBoundsPair(RectangleF bounds1, RectangleF bounds2)
        {
            this.bounds1 = bounds1;
            this.bounds2 = bounds2;
        }

        /// <summary>
        /// The element's Bounds is read on every call, so an element moved from X 10 to X 40 after
        /// the pair was built gives an X of 40 here.
        /// </summary>
        public RectangleF Bounds1 => element1?.Bounds ?? bounds1;

        public RectangleF Bounds2 => element2?.Bounds ?? bounds2;

        public override bool Equals(object obj)
        {
            return obj is ElementBoundsPair other
                && Equals(element1, other.element1) && Equals(element2, other.element2)
                && bounds1 == other.bounds1 && bounds2 == other.bounds2;
        }

        public override int GetHashCode()
        {
            // The side order changes the hash: with side hashes 1 and 2 this gives 33, and with
            // the sides swapped it gives 63.
            return (element1?.GetHashCode() ?? bounds1.GetHashCode()) * 31 + (element2?.GetHashCode() ?? bounds2.GetHashCode());
        }
    }
}
