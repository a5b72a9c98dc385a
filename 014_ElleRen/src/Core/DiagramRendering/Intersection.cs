using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// A point where a connector crosses another one, which it jumps over with a hop.
    /// </summary>
    public class Intersection
    {
        public Intersection(PointF location, ConcreteRelation crossedRelation, int segmentIndex)
        {
            Location = location;
            CrossedRelation = crossedRelation;
            SegmentIndex = segmentIndex;
        }

        public PointF Location { get; }

        public ConcreteRelation CrossedRelation { get; }

        /// <summary>
        /// Index of the segment of the hopping connector (between its points SegmentIndex and
        /// SegmentIndex + 1) that the crossing lies on.
        /// </summary>
        public int SegmentIndex { get; }
    }
}
