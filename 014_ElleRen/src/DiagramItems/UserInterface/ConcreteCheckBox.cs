using System;
using ElleRen.Projecting.Styles;
using ElleRen.Visualisation;
using System.Xml;
using System.Drawing;
using ElleRen.Projecting;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteCheckBox : ConcreteUIObject
    {
        protected ConcreteCheckBox()
            : base()
        {

        }

        public ConcreteCheckBox(UIObject obj)
            : base(obj)
        {

        }

        public ConcreteCheckBox(UIObject obj, RectangleF bounds)
            : base(obj, bounds)
        {

        }

        #region Drawing
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The 15 by 15 box is centred vertically; for a height of 25 it starts 5 below the
            // top.
            RectangleF rectBox = new RectangleF(Bounds.X, Bounds.Y + (Bounds.Height - 15.0f) / 2, 15.0f, 15.0f);

            drawer.FillRoundRectangle(new SolidBrush(Style.BackgroundColor), rectBox, 2);
            drawer.DrawRoundRectangle(Style.BorderPen, rectBox, 2);

            StringFormat format = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            // The glyph is drawn centred inside the box with the Webdings font.
            drawer.DrawString("a", new System.Drawing.Font("Webdings", 11.0f), Style.TextBrush, rectBox, format);

            // The label starts 20 to the right, leaving the 15 wide box plus a 5 gap.
            RectangleF rectangle = new RectangleF(Bounds.X + 20, Bounds.Y, Bounds.Width - 20, Bounds.Height);
            StringFormat nameFromat = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
            };

            drawer.DrawString(this.Name, Style.TextFont, Style.TextBrush, rectangle, nameFromat);
        }
        #endregion

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}
