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
    /// Concrete implementation of an abstract LED item, which is used to convert the
    /// abstract item into something that can be drawn onto a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteLED : ConcreteLabeledElement<LED>, ICircuitDiagramItem
    {
        /// <summary>
        /// Protected default constructor - used for deserialization
        /// </summary>
        protected ConcreteLED() { }

        /// <summary>
        /// Create a concrete item for this abstract item
        /// </summary>
        /// <param name="item">Abstract item for this concreted item</param>
        public ConcreteLED(LED item) : base(item) { }

        /// <summary>
        /// Create a concrete LED item with specified bounds
        /// </summary>
        /// <param name="item">Abstract LED item</param>
        /// <param name="bounds">Bounds to use for item</param>
        public ConcreteLED(LED item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Return the default bounds for this item
        /// </summary>
        /// <returns>Default dimensions</returns>
        public override RectangleF GetDefaultBounds()
        {
            // The width is ten units larger than the other circuit symbols to leave room for the
            // cap bar on the right.
            return new RectangleF(0.0f, 0.0f, 60.0f, 50.0f);
        }

        /// <summary>
        /// Save any additional details to the XML file
        /// </summary>
        /// <param name="sxw">XmlWriter used to save project</param>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        /// <summary>
        /// Draw an LED symbol - triangle with line plus emission lines
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="param">Display parameters</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(this.Style);
            RectangleF bounds = this.Bounds;
            float left = bounds.Left, top = bounds.Top, height = bounds.Height, width = bounds.Width;
            // Stub length and cap width both scale with CapSize, so a larger cap setting also
            // lengthens the connection stubs.
            float halfTopLineLen = style.CapSize * 10.0f, capLen = style.CapSize * 4.0f;

            // The cap bar fills the full height at the right edge, and the triangle's tip meets
            // its left side at the vertical centre.
            RectangleF capBox = new(bounds.Right - capLen, bounds.Top, capLen, bounds.Height);
            drawer.FillRectangle(style.Border.GetBrush(), capBox);

            GraphicsPath p = new();
            p.StartFigure();
            p.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            p.AddLine(bounds.Left, bounds.Bottom, (bounds.Right - capLen), bounds.Top + (bounds.Height / 2.0f));
            p.CloseFigure();

            // Shadow, then background, then border, so that the outline is painted over the fill.
            drawer.DrawPathShadow(style, p, bounds);
            drawer.DrawPathBackground(style, p, bounds);
            drawer.DrawPathBorder(style, p, bounds);

            // connection stubs are shown only where no wire is attached
            bool noIncomingWire = (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0);
            // Both input stubs are hidden as soon as any wire ends at this item, whatever its
            // count.
            if (noIncomingWire)
            {
                // For a 50 high item the stubs sit at 16.5 and 33 below the top.
                float line1Top = top + height * 0.33f;
                float line2Top = top + height * 0.66f;
                drawer.DrawLine(style, new PointF(left - halfTopLineLen, line1Top), new PointF(left, line1Top));
                drawer.DrawLine(style, new PointF(left - halfTopLineLen, line2Top), new PointF(left, line2Top));
            }

            bool noOutgoingWire = (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0);
            if (noOutgoingWire)
            {
                float yCenter = top + height / 2.0f;
                drawer.DrawLine(style, new PointF(bounds.Right, yCenter), new PointF(bounds.Right + halfTopLineLen, yCenter));
            }

            // Draw emission symbol
            PointF startPt = new((float)((bounds.Right - capLen) - bounds.Width * 0.35f), top + height * 0.2f);
            float arrowLen = bounds.Width * 0.2f;
            // On screen, y grows downward, so 315 degrees points up and to the right, away from
            // the body.
            float angle = 315.0f;
            DrawEmissionArrow(drawer, style, bounds, startPt, arrowLen, angle);

            PointF startPt2 = new((float)((bounds.Right - capLen) - bounds.Width * 0.27f), top + height * 0.25f);
            DrawEmissionArrow(drawer, style, bounds, startPt2, arrowLen, angle);
            DrawName(drawer, param, null); // draw full name text
        }

        /// <summary>
        /// Draw an emission arrow
        /// </summary>
        /// <param name="drawer">DiagramDrawer used for drawing routines</param>
        /// <param name="style">Item style</param>
        /// <param name="bounds">Rectangular bounds for the LED</param>
        /// <param name="start">Starting point of the arrow</param>
        /// <param name="len">Arrow length</param>
        /// <param name="angle">Angle in degrees that the arrow points</param>
        private void DrawEmissionArrow(DiagramDrawer drawer, ItemStyle style, RectangleF bounds,
            PointF start, float len, float angle)
        {
            // Math.Cos and Math.Sin take radians, so the angle is converted first.
            float angleRad = (angle * (float)Math.PI) / 180.0f;
            PointF endPt = new((float)(start.X + len * Math.Cos(angleRad)),
                (float)(start.Y + len * Math.Sin(angleRad)));
            drawer.DrawLine(style, start, endPt);

            // Each barb is a quarter of the arrow's length and is turned 28 degrees either side of
            // the shaft.
            float headLen = len * 0.25f;
            float headSize = 28.0f;

            List<PointF> pts = new();

            float leftArrowAngleRad = angleRad + (-1.0f * headSize * (float)Math.PI) / 180.0f;
            // The barb points are subtracted from the tip, so the barbs lean back toward the start
            // of the arrow.
            PointF leftArrowPt = new((float)(endPt.X - headLen * Math.Cos(leftArrowAngleRad)),
                (float)(endPt.Y - headLen * Math.Sin(leftArrowAngleRad)));

            pts.Add(leftArrowPt);
            pts.Add(endPt);

            float rightArrowAngleRad = angleRad + (1.0f * headSize * (float)Math.PI) / 180.0f;
            PointF rightArrowPt = new((float)(endPt.X - headLen * Math.Cos(rightArrowAngleRad)),
                (float)(endPt.Y - headLen * Math.Sin(rightArrowAngleRad)));
            pts.Add(rightArrowPt);
            drawer.DrawLines(style, pts);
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
        /// Get the outline path of the shape: the triangle body and the cap bar.
        /// </summary>
        /// <returns>Path representing the area this item takes up</returns>
        protected override GraphicsPath GetElementOutlinePath()
        {
            ItemStyle style = this.Style;
            RectangleF bounds = this.Bounds;

            GraphicsPath p = new();
            float capLen = style.CapSize * 4.0f;
            RectangleF rect = new(bounds.Right - capLen, bounds.Top, capLen, bounds.Height);
            p.StartFigure();
            p.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            p.AddLine(bounds.Left, bounds.Bottom, (bounds.Right - capLen), bounds.Top + (bounds.Height / 2.0f));
            p.CloseFigure();
            // The cap rectangle is a separate figure, so a click on the cap also counts as a hit
            // on the item.
            p.AddRectangle(rect);

            return p;
        }
    }
}
