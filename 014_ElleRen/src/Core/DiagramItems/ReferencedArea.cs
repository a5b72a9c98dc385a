using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>An area of a diagram element that refers to another project item (none of the base elements has one).</summary>
    public class ReferencedArea
    {
        public ReferencedArea(IConcreteDiagramElement owner, RectangleF bounds)
        {
            Owner = owner;
            Bounds = bounds;
        }

        /// <summary>The element the area lies on; the selection shows the area highlighted on it.</summary>
        public IConcreteDiagramElement Owner { get; }

        public RectangleF Bounds { get; }
    }
}
