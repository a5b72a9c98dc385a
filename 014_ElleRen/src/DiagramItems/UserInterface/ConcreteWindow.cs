using System;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteWindow : ConcreteUIObject
    {
        /// <summary>
        /// The parameterless constructor is used when the window is deserialized.
        /// </summary>
        protected ConcreteWindow() : base() { }//for deserialize

        public ConcreteWindow(UIObject obj) : base(obj) { }

        public ConcreteWindow(UIObject obj, RectangleF bounds) : base(obj, bounds) { }

        /// <summary>
        /// Draws a window mock-up with a 25-unit title bar that holds the centered name; a window
        /// shorter than 25 still draws the full bar.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            drawer.FillGradientRectangle(Color.White, Color.WhiteSmoke, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal, Bounds);
            drawer.DrawRectangle(Pens.Black, Bounds);

            var rect = Bounds;
            RectangleF head = new RectangleF(rect.Location, new SizeF(Bounds.Width, 25));
            drawer.FillGradientRectangle(Color.DodgerBlue, Color.LightBlue, LinearGradientMode.Horizontal, head);
            drawer.DrawRectangle(Pens.Black, head);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            drawer.DrawString(Name, Style.TextFont, Style.TextBrush, head, format);
        }

        /// <summary>
        /// The window stores no details of its own, so saving and loading do nothing.
        /// </summary>
        protected override void SaveDetails(System.Xml.XmlTextWriter xw)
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
