using System.Drawing;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// An element that is firmly attached to another one and moves with it (an interface on the end
    /// of its connector, say), with the point at which it is attached when that matters.
    /// </summary>
    public class FirmlyConnectedElementInfo
    {
        public FirmlyConnectedElementInfo(IConcreteDiagramElement element)
        {
            Element = element;
        }

        public FirmlyConnectedElementInfo(IConcreteDiagramElement element, PointF connectionPoint)
            : this(element)
        {
            ConnectionPoint = connectionPoint;
        }

        public IConcreteDiagramElement Element { get; }

        /// <summary>The point at which the element is attached; null when it is attached as a whole.</summary>
        public PointF? ConnectionPoint { get; }
    }
}
