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
    /// Concrete implementation of an abstract Loudspeaker item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteLoudspeaker : ConcreteLabeledElement<Loudspeaker>
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteLoudspeaker() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteLoudspeaker(Loudspeaker item) : base(item) { }

        /// <summary>
        /// Create a concrete Loudspeaker item with specified bounds
        /// </summary>
        /// <param name="item">Abstract Loudspeaker item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteLoudspeaker(Loudspeaker item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Return the default bounds for this item
        /// </summary>
        /// <returns>Default dimensions</returns>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 50.0f, 50.0f);
        }

        /// <summary>
        /// draw the Loudspeaker's base item
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="param">Display parameters</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            RectangleF bounds = this.Bounds;

            // The box takes the middle half of the height and the left half of the width; a 50 by
            // 50 item gives a box 25 wide and 25 high at y 12.5.
            float spkHeight = bounds.Height / 4.0f;
            float spkWidth = bounds.Width / 2.0f;

            float boxHeight = bounds.Height - (spkHeight * 2.0f);
            RectangleF spkBox = new(bounds.Left, bounds.Top + spkHeight, spkWidth, boxHeight);

            var p = new GraphicsPath();
            p.StartFigure();

            p.AddLine(spkBox.Right, spkBox.Top, spkBox.Right, spkBox.Bottom);
            // The cone widens from the box's right side out to the full corners of the bounds.
            p.AddLine(spkBox.Right, spkBox.Bottom, bounds.Right, bounds.Bottom);
            p.AddLine(bounds.Right, bounds.Bottom, bounds.Right, bounds.Top);
            p.AddLine(bounds.Right, bounds.Top, spkBox.Right, spkBox.Top);

            p.CloseFigure();

            // Both shadows go first, so neither is painted over the box or the cone.
            drawer.DrawRectangleShadow(style, spkBox);
            drawer.DrawPathShadow(style, p, bounds);

            drawer.DrawRectangleBackground(style, spkBox);
            drawer.DrawRectangleBorder(style, spkBox);

            drawer.DrawPathBackground(style, p, bounds);
            drawer.DrawPathBorder(style, p, bounds);

            float lineLen = 10.0f * style.CapSize;
            float line1Top = bounds.Top + bounds.Height / 3.0f;
            float line2Top = bounds.Top + (bounds.Height * 2.0f) / 3.0f;

            // Here the flags mean a wire is present, unlike the negated flags in some other
            // symbols.
            bool haveIncomingConnection = (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count > 0);
            bool haveOutgoingConnection = (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count > 0);

            // only show connection indicators if there is no incoming or outgoing connection
            if ((!haveIncomingConnection) && (!haveOutgoingConnection))
            {
                drawer.DrawLine(style, new PointF(bounds.Left, line1Top), new PointF(bounds.Left - lineLen, line1Top));
                drawer.DrawLine(style, new PointF(bounds.Left, line2Top), new PointF(bounds.Left - lineLen, line2Top));
            }
            DrawName(drawer, param, null); // draw full name text
        }

        /// <summary>
        /// Get the outline path of the shape: the speaker box and the cone.
        /// </summary>
        /// <returns>Path representing the area this item takes up</returns>
        protected override GraphicsPath GetElementOutlinePath()
        {
            RectangleF bounds = this.Bounds;

            float spkHeight = bounds.Height / 4.0f;
            float spkWidth = bounds.Width / 2.0f;

            float boxHeight = bounds.Height - (spkHeight * 2.0f);
            RectangleF spkBox = new(bounds.Left, bounds.Top + spkHeight, spkWidth, boxHeight);

            GraphicsPath p = new GraphicsPath();
            // The box and the cone are separate figures, so a hit on either counts as a hit on the
            // item.
            p.AddRectangle(spkBox);

            p.StartFigure();

            p.AddLine(spkBox.Right, spkBox.Top, spkBox.Right, spkBox.Bottom);
            p.AddLine(spkBox.Right, spkBox.Bottom, bounds.Right, bounds.Bottom);
            p.AddLine(bounds.Right, bounds.Bottom, bounds.Right, bounds.Top);
            p.AddLine(bounds.Right, bounds.Top, spkBox.Right, spkBox.Top);

            p.CloseFigure();

            return p;
        }

        /// <summary>
        /// Save any additional details to the XML file
        /// </summary>
        /// <param name="xw">XmlWriter used to save project</param>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// load all details from this item's XElement
        /// </summary>
        /// <param name="reader">SimXmlReader used to read file</param>
        /// <param name="elem">Item's XElement</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
