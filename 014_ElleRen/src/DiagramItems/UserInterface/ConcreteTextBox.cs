/*
 * Draws a user-interface text box as a rounded rectangle with corner radius 2, filled by a
 * vertical WhiteSmoke-to-White gradient and outlined in dark gray, with the element's name centred
 * inside; no XML details are kept.
 */
using System;
using System.Drawing;
using ElleRen.Projecting;

using ElleRen.Visualisation;

using System.Xml;
using System.Xml.Linq;


namespace ElleRen.DiagramItems.UserInterface
{
    [System.Serializable]
    public class ConcreteTextBox : ConcreteUIObject
    {
        protected ConcreteTextBox() { }
        public ConcreteTextBox(UIObject obj)
            : base(obj)
        { 
        }

        public ConcreteTextBox(UIObject obj, RectangleF bounds)
            : base(obj, bounds)
        { 
        }

        /// <summary>
        /// The colours are fixed rather than taken from the style, and param is not read, so
        /// selection and hover add nothing to this drawing.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Draw the main form rectangle.
            drawer.FillGradientRoundRectangle(Color.WhiteSmoke, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical, Bounds, 2);
            drawer.DrawRoundRectangle(Pens.DarkGray, Bounds, 2);

            // Centring on both axes places the name in the middle of Bounds.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            drawer.DrawString(Name, Style.TextFont, Style.TextBrush, Bounds, format);
          
        }

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
        }

        protected override void LoadItemDetails(System.Xml.Linq.XElement elem)
        {
        }
    }
}
