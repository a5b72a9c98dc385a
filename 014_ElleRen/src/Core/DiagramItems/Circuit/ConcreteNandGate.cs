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
    /// Concrete implementation of an abstract NandGate item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteNandGate : ConcreteLabeledElement<NandGate>, ICircuitDiagramItem
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteNandGate() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteNandGate(NandGate item) : base(item) { }

        /// <summary>
        /// Create a concrete NandGate item with specified bounds
        /// </summary>
        /// <param name="item">Abstract NandGate item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteNandGate(NandGate item, RectangleF bounds) : base(item, bounds) { }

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

            float left = bounds.Left, top = bounds.Top, height = bounds.Height;

            // A fifth of the height is kept at the right for the inversion bubble; a 50 high gate
            // gives a 10 wide bubble.
            float gapLen = height * 0.2f;

            float line1Top = top + height * 0.33f;
            float line2Top = top + height * 0.66f;

            // True when no wire ends at this gate, so the input stubs show only while it is
            // unconnected.
            bool haveIncomingConnection = (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0);
            if (haveIncomingConnection == true)
            {
                // The stub length is a fixed 10 and does not follow CapSize.
                drawer.DrawLine(style, new PointF(left - 10, line1Top), new PointF(left, line1Top));
                drawer.DrawLine(style, new PointF(left - 10, line2Top), new PointF(left, line2Top));
            }

            float circleXCenter = bounds.Right - gapLen / 2, circleYCenter = top + height / 2;
            // The body is narrowed by the bubble width so the bubble sits between the body and the
            // right edge.
            RectangleF andRect = new(bounds.X, bounds.Y, bounds.Width - gapLen, bounds.Height);
            DrawingHelper.DrawAndBody(drawer, param, style, andRect);
            // The bubble is square and centred vertically, touching the right edge of the bounds.
            RectangleF outRect = new(circleXCenter - (gapLen / 2.0f), circleYCenter - gapLen / 2.0f,
                gapLen, gapLen);

            drawer.DrawEllipseBackground(style, outRect);
            drawer.DrawEllipseBorder(style, outRect);

            // True when no wire leaves this gate.
            bool haveOutgoingConnection = (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0);
            if (haveOutgoingConnection == true)
            {
                drawer.DrawLine(style, new PointF(bounds.Right, circleYCenter), new PointF(bounds.Right + 10, circleYCenter));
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
            // The hit area is the full rectangle of the bounds, not the gate's shape.
            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(this.Bounds);
            return p;
        }
    }
}
