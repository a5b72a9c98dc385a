/*
 * Draws a fuse as a filled rectangle covering its bounds, with a horizontal line through its
 * middle and short terminal stubs outside the left and right edges. The left stub appears only
 * while no wire ends at this element, and the right stub only while no wire starts from it; both
 * checks scan the Relationships collection. The outline path repeats the rectangle and both stubs
 * as separate figures and always includes the stubs. No fuse-specific properties are saved or
 * loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteFuse : ConcreteLabeledElement<Fuse>, ICircuitDiagramItem
    {
        protected ConcreteFuse() { }

        public ConcreteFuse(Fuse item)
            : base(item)
        {
        }

        public ConcreteFuse(Fuse item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Default box is 50 wide and 25 high at the origin.
            return new RectangleF(0, 0, 50, 25);
        }

        #region Drawing

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            // compute terminal extents and main path
            float leftX = bounds.Left;
            float rightX = bounds.Right;
            float y = bounds.Y + bounds.Height / 2f;

            // rectangle part only (fuse body) with winding fill so interior is filled
            RectangleF rectPart = new RectangleF(leftX, y - bounds.Height / 2f, bounds.Width, bounds.Height);
            // Winding fill mode fills every area the path encloses.
            GraphicsPath rectPath = new GraphicsPath() { FillMode = FillMode.Winding };
            rectPath.AddRectangle(rectPart);

            // draw rectangle background/border
            drawer.DrawPathBackground(style, rectPath, rectPart);
            drawer.DrawPathBorder(style, rectPath, rectPart);


            // terminal stubs only when not connected with wires
            float capSize = 10f * (float)style.CapSize;


            // draw horizontal center line (always)
            drawer.DrawLine(style, new PointF(leftX, y), new PointF(rightX, y));

            // Incoming wires (ToItem is this) control the left stub and outgoing wires (FromItem
            // is this) control the right stub, so wire direction, not position, chooses the side.
            bool leftConnected = Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count > 0;
            bool rightConnected = Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count > 0;
            if (!leftConnected)
            {
                float stubY = y;
                // The stub runs from capSize left of the body to its left edge along the centre
                // line; the right stub mirrors it past the right edge.
                drawer.DrawLine(style, new PointF(leftX - capSize, stubY), new PointF(leftX, stubY));
            }
            if (!rightConnected)
            {
                float stubY2 = y;
                drawer.DrawLine(style, new PointF(rightX, stubY2), new PointF(rightX + capSize, stubY2));
            }
            DrawName(drawer, param);
        }
        #endregion

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no element-specific properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        // Return outline geometry matching the drawing layout so other code that
        // relies on outline (selection, hit detection) follows the exact element.
        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();

            var bounds = Bounds;
            float leftX = bounds.Left;
            float rightX = bounds.Right;
            float y = bounds.Y + bounds.Height / 2f;

            // outline: terminal stubs (as separate lines) and rectangle (like DrawElement)
            float stubLen = 10f;
            // left stub
            path.StartFigure();
            // Each stub is its own figure, so no connecting segment joins it to the rectangle.
            path.AddLine(new PointF(leftX - stubLen, y), new PointF(leftX, y));
            path.CloseFigure();

            // fuse rectangle
            path.StartFigure();
            RectangleF rect = new RectangleF(leftX, bounds.Y, bounds.Width, bounds.Height);
            path.AddRectangle(rect);
            path.CloseFigure();

            // right stub
            path.StartFigure();
            path.AddLine(new PointF(rightX, y), new PointF(rightX + stubLen, y));
            path.CloseFigure();

            return path;
        }
    }
}
