/*
 * Draws a check box element for a user interface diagram: a small rounded box holding a glyph on
 * the left, with the element name beside it. It only supplies DrawUIElement to its base and stores
 * no extra details.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteCheckBox : ConcreteUIObject
    {
        protected ConcreteCheckBox()
            : base()
        {

        }

        public ConcreteCheckBox(ModelElement obj)
            : base(obj)
        {

        }

        public ConcreteCheckBox(ModelElement obj, RectangleF bounds)
            : base(obj, bounds)
        {

        }

        #region Drawing
        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // A 15 by 15 box at the left edge, centred vertically; with Bounds.Y 10 and height 25
            // it spans Y 15 to 30.
            RectangleF rectBox = new RectangleF(Bounds.X, Bounds.Y + (Bounds.Height - 15.0f) / 2, 15.0f, 15.0f);

            drawer.FillRoundRectangle(new SolidBrush(Style.BackgroundColor), rectBox, 2);
            drawer.DrawRoundRectangle(Style.BorderPen, rectBox, 2);

            StringFormat format = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            // The glyph is a single character in the Webdings font, centred in the box.
            drawer.DrawString("a", new System.Drawing.Font("Webdings", 11.0f), Style.TextStyle.Brush, rectBox, format);

            // The label starts 20 units to the right, 5 past the box, takes the remaining width,
            // and is centred vertically.
            RectangleF rectangle = new RectangleF(Bounds.X + 20, Bounds.Y, Bounds.Width - 20, Bounds.Height);
            StringFormat nameFromat = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
            };

            drawer.DrawString(this.Name, Style.TextFont, Style.TextStyle.Brush, rectangle, nameFromat);
        }
        #endregion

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
