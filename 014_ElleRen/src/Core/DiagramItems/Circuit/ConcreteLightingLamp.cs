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
    /// Concrete implementation of an abstract LightingLamp item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteLightingLamp : ConcreteLabeledElement<LightingLamp>, ICircuitDiagramItem
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteLightingLamp() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteLightingLamp(LightingLamp item) : base(item) { }

        /// <summary>
        /// Create a concrete Lighting lamp item with specified bounds
        /// </summary>
        /// <param name="item">Abstract Lighting lamp item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteLightingLamp(LightingLamp item, RectangleF bounds) : base(item, bounds) { }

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
        /// draw the lamp's base item
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="param">Display parameters</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            RectangleF bounds = this.Bounds;

            drawer.DrawEllipseBackground(style, bounds);
            drawer.DrawEllipseBorder(style, bounds);

            float xCenter = (bounds.X + (bounds.Width / 2.0f));
            float yCenter = (bounds.Y + (bounds.Height / 2.0f));

            // The arc's square is half the item's width, centred in the bounds; a 50 wide lamp
            // gives a 25 by 25 square.
            float halfSize = bounds.Width * 0.25f;

            RectangleF negRect = new RectangleF(xCenter - halfSize, yCenter - halfSize, halfSize * 2.0f, halfSize * 2.0f);

            using (GraphicsPath p = new GraphicsPath())
            {
                // upper half
                p.AddArc(negRect, 0.0f, -180.0f);

                drawer.DrawPathBorder(style, p, bounds);

                float lineLen = 10.0f;
                // Despite its name, this flag is true when no wire ends here, so the stub is drawn
                // only for an unconnected input.
                bool haveIncomingConnection = (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0);
                if (haveIncomingConnection == true)
                {
                    // The stub runs inward to the arc's left edge, not just to the ellipse border.
                    drawer.DrawLine(style, new PointF(bounds.Left - lineLen, yCenter), new PointF(negRect.Left, yCenter));
                }

                // As with the incoming flag, true means no wire leaves this item.
                bool haveOutgoingConnection = (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0);
                if (haveOutgoingConnection == true)
                {
                    drawer.DrawLine(style, new PointF(negRect.Right, yCenter), new PointF(bounds.Right + lineLen, yCenter));
                }

                DrawName(drawer, param, null); // draw full name text
            }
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
