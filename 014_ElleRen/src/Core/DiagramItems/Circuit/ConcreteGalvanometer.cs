/*
 * Draws a galvanometer as a filled ellipse over its bounds with the letter G inside, and returns
 * the same ellipse as its outline path. The letter uses the style's NameStyle, and DrawElement
 * makes no DrawName call. There are no terminal stubs and no extra saved properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteGalvanometer : ConcreteLabeledElement<Galvanometer>, ICircuitDiagramItem
    {
        protected ConcreteGalvanometer() { }

        public ConcreteGalvanometer(Galvanometer item)
            : base(item)
        {
        }

        public ConcreteGalvanometer(Galvanometer item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        #region Design
        public override RectangleF GetDefaultBounds()
        {
            // Square 50 by 50 default, so the ellipse is a circle until the element is resized.
            return new RectangleF(0, 0, 50, 50);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }
        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            // draw ellipse outline
            drawer.DrawEllipseBackground(style, bounds);
            // The background is filled before the border, so the border stays visible over the
            // fill.
            drawer.DrawEllipseBorder(style, bounds);

            // draw letter 'G' centered in ellipse, styled with name font
            drawer.DrawString("G", style.NameStyle, bounds);
        }

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
        // Provide outline path matching the ellipse drawn by DrawElement so hit-testing
        // and selection use the same geometry the user sees.
        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            // Uses the same bounds as the drawn ellipse, so points in the corners of the bounds,
            // outside the ellipse, are not inside this path.
            path.AddEllipse(Bounds);
            return path;
        }
    }
}
