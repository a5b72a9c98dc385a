using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// A smart key's place for a connection: from the start element to the end element (a new one
    /// where the end element is null), between the two points. Its number sits in the middle of
    /// the connection.
    /// </summary>
    public class RelationSmartLocation : SmartLocation
    {
        private const float LabelSize = 40;

        public PointF StartPoint { get; }

        public PointF EndPoint { get; }

        public IConcreteDiagramElement StartItem { get; set; }

        public IConcreteDiagramElement EndItem { get; set; }

        public RelationSmartLocation(int index, PointF startPoint, PointF endPoint, Keys shortcutKeys,
            IConcreteDiagramElement startItem, IConcreteDiagramElement endItem)
            : base(index, LabelBounds(startPoint, endPoint), shortcutKeys)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            StartItem = startItem;
            EndItem = endItem;
        }

        private static RectangleF LabelBounds(PointF startPoint, PointF endPoint)
        {
            return new RectangleF((startPoint.X + endPoint.X - LabelSize) / 2, (startPoint.Y + endPoint.Y - LabelSize) / 2, LabelSize, LabelSize);
        }

        /// <summary>
        /// The connection is drawn as an arrow to its end, under the number of its place.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, bool showIndex)
        {
            using (Pen arrowPen = new Pen(pen2.Color, pen2.Width) { EndCap = LineCap.ArrowAnchor })
            {
                drawer.DrawLine(arrowPen, StartPoint, EndPoint);
            }
            base.Draw(drawer, showIndex);
        }
    }
}
