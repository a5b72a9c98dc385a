/*
 * Draws a diode symbol as a right-pointing triangle followed by a solid bar at the right edge of
 * the element's bounds, and supplies an outline path built from the same coordinates. DrawElement
 * and GetElementOutlinePath each compute the bar width as four times the style's CapSize and put
 * the triangle tip where the bar begins, so the two methods must change together. No
 * diode-specific data is saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

using System.Xml.Linq;
namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteDiode : ConcreteLabeledElement<Diode>
    {
        /// <summary>
        /// Parameterless constructor for serialization and subclasses; the public constructors pass
        /// the model item, and optionally the starting bounds, to the base element.
        /// </summary>
        protected ConcreteDiode() { }

        public ConcreteDiode(Diode item)
            : base(item)
        {
        }

        public ConcreteDiode(Diode item, RectangleF bounds)
            : base(item, bounds)
        {
        }


        public override RectangleF GetDefaultBounds()
        {
            // Square 50 by 50 box at the origin, used when no bounds are given.
            return new RectangleF(0, 0, 50, 50);
        }


        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;
            // Example: CapSize 2 gives an 8-unit bar, so on a 50-wide box at x 0 the bar spans x
            // 42 to 50 and the triangle tip sits at x 42.
            var capSize = style.CapSize * 4f; // bar width

            // Build filled bar at the right edge of the shape
            float barRight = bounds.Right - capSize; // approximate triangle output edge
            RectangleF barRect = new RectangleF(barRight, bounds.Top, capSize, bounds.Height);
            // The bar is filled first, so anything the triangle pass paints afterwards lies on top
            // of it.
            drawer.FillRectangle(style.Border.GetBrush(), barRect);

            // Build triangle path pointing right, stopping at barRight so the bar is exposed
            GraphicsPath triPath = new GraphicsPath();
            triPath.StartFigure();
            triPath.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            // The triangle's corners are left-top, left-bottom and the vertical midpoint at
            // barRight; CloseFigure adds the edge from the tip back to left-top.
            triPath.AddLine(bounds.Left, bounds.Bottom, barRight, bounds.Top + bounds.Height / 2f);
            triPath.CloseFigure();

            // Shadow, then background, then border, so the border stays visible over the fill.
            drawer.DrawPathShadow(style, triPath, bounds);
            drawer.DrawPathBackground(style, triPath, bounds);
            drawer.DrawPathBorder(style, triPath, bounds);

            DrawName(drawer, param);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            var style = Style;
            var bounds = Bounds;

            GraphicsPath path = new GraphicsPath();
            var capSize = style.CapSize * 4f;
            float barRight = bounds.Right - capSize;
            RectangleF barRect = new RectangleF(barRight, bounds.Top, capSize, bounds.Height);

            // The triangle matches the one drawn, and the bar rectangle is added as a second
            // figure after it.
            path.StartFigure();
            path.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, barRight, bounds.Top + bounds.Height / 2f);
            path.CloseFigure();

            // add bar as its own subpath so outline includes it
            path.AddRectangle(barRect);

            return path;
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
