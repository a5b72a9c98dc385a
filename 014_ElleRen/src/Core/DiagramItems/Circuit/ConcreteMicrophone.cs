using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    /// <summary>
    /// Concrete implementation of an abstract Microphone item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteMicrophone : ConcreteLabeledElement<Microphone>, ICircuitDiagramItem
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteMicrophone() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteMicrophone(Microphone item) : base(item) { }

        /// <summary>
        /// Create a concrete Microphone item with specified bounds
        /// </summary>
        /// <param name="item">Abstract Microphone item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteMicrophone(Microphone item, RectangleF bounds) : base(item, bounds) { }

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
        /// draw the Microphone's base item
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="param">Display parameters</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            RectangleF bounds = this.Bounds;
            var circleRect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);

            // draw main body
            {
                drawer.DrawEllipseBackground(style, circleRect);
                drawer.DrawEllipseBorder(style, circleRect);
            }

            // The radius is taken from the height, so the stub ends meet the circle exactly only
            // when the bounds are square.
            float halfSize = bounds.Height / 2.0f;
            float lineLen = 10.0f * style.CapSize;
            float line1Top = bounds.Top + bounds.Height / 3.0f;
            float line2Top = bounds.Top + (bounds.Height * 2.0f) / 3.0f;
            float xCenter = bounds.Left + bounds.Width / 2.0f;
            float yCenter = bounds.Top + halfSize;

            // compute x coordinates where lines intersect the Microphone's circle
            float y1 = line1Top - yCenter;
            float y2 = line2Top - yCenter;
            // The stub rows are a sixth of the height from the centre, which is always inside the
            // radius, so the square root stays real.
            float x1 = (float)Math.Sqrt((halfSize * halfSize) - (y1 * y1));
            float x2 = (float)Math.Sqrt((halfSize * halfSize) - (y2 * y2));
            float line1Left = xCenter - x1;
            float line2Left = xCenter - x2;

            bool haveIncomingConnection = (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count > 0);
            bool haveOutgoingConnection = (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count > 0);

            // only show connection indicators if there is no incoming or outgoing connection
            if ((!haveIncomingConnection) && (!haveOutgoingConnection))
            {
                // Each stub ends on the circle's edge rather than at the left edge of the bounds.
                drawer.DrawLine(style, new PointF(line1Left - lineLen, line1Top), new PointF(line1Left, line1Top));
                drawer.DrawLine(style, new PointF(line2Left - lineLen, line2Top), new PointF(line2Left, line2Top));
            }

            // show polarity
            float lineRight = circleRect.Right;
            // The bar lies along the right edge of the bounds, touching the circle at its widest
            // point.
            drawer.DrawLine(style,
                new PointF(lineRight, (float)bounds.Y), new PointF(lineRight, (float)(bounds.Y + bounds.Height)));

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
        /// Get the outline path of the shape: an ellipse filling the bounds.
        /// </summary>
        /// <returns>Path representing the area this item takes up</returns>
        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath p = new GraphicsPath();
            p.AddEllipse(this.Bounds);
            return p;
        }
    }
}
