/*
 * Draws a UI button on a diagram as a rounded rectangle with a vertical grey gradient, a lighter
 * gloss over its top half, a black outline and the item's name centred inside. The save and load
 * overrides are empty, so the button adds no data of its own to the XML.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.FileDependency;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteButton : ConcreteUIObject
    {
        protected ConcreteButton()
        {
        }

        public ConcreteButton(ModelElement obj)
            : base(obj)
        {
        }

        public ConcreteButton(ModelElement obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            drawer.FillGradientRoundRectangle(Color.WhiteSmoke, Color.LightGray, LinearGradientMode.Vertical, Bounds, 4);
            // Same origin and width as Bounds but half the height; for example, 80x24 bounds give
            // an 80x12 highlight strip.
            RectangleF topHalf = new RectangleF(Bounds.Location, new SizeF(Bounds.Width, Bounds.Height / 2));
            // Drawn after the body fill so the white-to-translucent (alpha 100) gloss layers over
            // the grey gradient.
            drawer.FillGradientRoundRectangle(Color.White, Color.FromArgb(100, Color.White), LinearGradientMode.Vertical, topHalf, 4);
            // The outline comes after both fills so they do not paint over it; the corner radius
            // of 4 matches the fills.
            drawer.DrawRoundRectangle(Pens.Black, Bounds, 4);
            StringFormat format =  new StringFormat();
            // Centring on both axes keeps the name in the middle of the button whatever its size.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            drawer.DrawString(Name, Style.TextFont, Style.TextStyle.Brush, Bounds, format);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
