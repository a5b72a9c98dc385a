/*
 * Draws a window mock-up for a user-interface diagram: a body with a white-to-smoke diagonal
 * gradient and a black border, and a 25-unit blue title strip across the top with the item's name
 * centered in it. Its save and load overrides are empty, so the window stores nothing beyond what
 * its base stores.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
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
    public class ConcreteWindow : ConcreteUIObject
    {
        protected ConcreteWindow() : base() { }//for deserialize

        public ConcreteWindow(ModelElement obj) : base(obj) { }

        public ConcreteWindow(ModelElement obj, RectangleF bounds) : base(obj, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            drawer.FillGradientRectangle(Color.White, Color.WhiteSmoke, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal, Bounds);
            drawer.DrawRectangle(Pens.Black, Bounds);

            var rect = Bounds;
            // The title strip is always 25 units high and as wide as the bounds; when the bounds
            // are shorter than 25 it reaches past the bottom edge.
            RectangleF head = new RectangleF(rect.Location, new SizeF(Bounds.Width, 25));
            drawer.FillGradientRectangle(Color.DodgerBlue, Color.LightBlue, LinearGradientMode.Horizontal, head);
            drawer.DrawRectangle(Pens.Black, head);

            // Centering on both axes places the name in the middle of the title strip.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            drawer.DrawString(Name, Style.TextFont, Style.TextStyle.Brush, head, format);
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
