using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    /// <summary>
    /// Concrete implementation of an abstract NorGate item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteNorGate : ConcreteLabeledElement<NorGate>, ICircuitDiagramItem
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteNorGate() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteNorGate(NorGate item) : base(item) { }

        /// <summary>
        /// Create a concrete NorGate item with specified bounds
        /// </summary>
        /// <param name="item">Abstract NorGate item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteNorGate(NorGate item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Return the default bounds for this item
        /// </summary>
        /// <returns>Default dimensions</returns>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 50.0f, 50.0f);
        }

        /// <summary>
        /// Save any additional details to the XML file
        /// </summary>
        /// <param name="sxw">XmlWriter used to save project</param>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        /// <summary>
        /// draw the gate's base item
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="param">Display parameters</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF bounds = this.Bounds;

            float left = bounds.Left, top = bounds.Top;
            float height = bounds.Height;
            float cy = top + height / 2.0f;

            // A fifth of the height is kept at the right for the bubble; a 50 high gate leaves a
            // 40 wide body and a 10 wide bubble.
            float gapLen = height * 0.2f;

            // True when no wire ends here, so the stubs show only for an unconnected input.
            bool haveIncomingConnection = (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0);
            if (haveIncomingConnection == true)
            {
                float line1Top = top + height * 0.33f;
                float line2Top = top + height * 0.66f;
                // The stub length is a fixed 10 and does not follow CapSize.
                drawer.DrawLine(style, new PointF(left - 10, line1Top), new PointF(left, line1Top));
                drawer.DrawLine(style, new PointF(left - 10, line2Top), new PointF(left, line2Top));
            }

            RectangleF orRect;

            // The body ends where the bubble begins, so the two do not overlap.
            orRect = new RectangleF(bounds.X, bounds.Y, bounds.Width - gapLen, bounds.Height);
            DrawingHelper.DrawOrBody(drawer, param, style, orRect);
            float orXCenter = bounds.Right - gapLen / 2.0f, orYCenter = cy;
            // The bubble is a square gapLen wide, centred on the vertical middle of the item and
            // touching its right edge.
            RectangleF circleRect = new(orXCenter - gapLen / 2.0f, orYCenter - gapLen / 2.0f, gapLen, gapLen);
            drawer.DrawEllipseBackground(style, circleRect);
            drawer.DrawEllipseBorder(style, circleRect);

            // True when no wire leaves this gate.
            bool haveOutgoingConnection = (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0);
            if (haveOutgoingConnection == true)
            {
                drawer.DrawLine(style, new PointF(bounds.Right, orYCenter), new PointF(bounds.Right + 10, orYCenter));
            }

            DrawName(drawer, param, null); // draw full name text
        }

        /// <summary>
        /// Override this, as we don't include any extra details
        /// </summary>
        /// <param name="reader">Open SimXmlReader used to load project</param>
        /// <param name="elem">Element containing item details</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Override this, as we don't load anything extra
        /// </summary>
        /// <param name="reader">Open SimXmlReader used to load project</param>
        /// <param name="elem">XmlElement for this item</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Get the outline path of the shape: the rectangle of the bounds.
        /// </summary>
        /// <returns>Path representing the area this item takes up</returns>
        protected override GraphicsPath GetElementOutlinePath()
        {
            // The rectangle of the bounds is the hit area, which includes the space beside the
            // curved body.
            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(this.Bounds);
            return p;
        }
    }
}
