/*
 * Draws a radio-button mockup inside an item's bounds. A 15-unit circle sits at the left edge,
 * centered vertically, with its border color filling an inset dot. The item's name is drawn to the
 * right of it. Its save and load overrides write and read nothing beyond the base class.
 */
using System.Drawing;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UserInterface {
    [Serializable]
    public class ConcreteRadioButton : ConcreteUIObject {
        protected ConcreteRadioButton() { }

        public ConcreteRadioButton(UIObject obj) : base(obj) {
        }

        public ConcreteRadioButton(UIObject obj, RectangleF bounds) : base(obj, bounds) {
        }

        public override void  Draw( DiagramDrawer drawer, DrawingParameters param ) {
            RectangleF bnds = this.Bounds;
            // The bullet is centered vertically: with bounds Y 100 and height 25, its top is 100 +
            // (25 - 15) / 2 = 105. Heights below 15 make the offset negative, and the bullet
            // overhangs the top edge.
            RectangleF bulletBounds = new RectangleF( bnds.X, this.Bounds.Y + (this.Bounds.Height - 15) / 2, 15, 15 );

            drawer.FillEllipse( new SolidBrush( this.Style.BackgroundColor ), bulletBounds );
            drawer.DrawEllipse( this.Style.BorderPen, bulletBounds );
            // The inner dot is the bullet rectangle passed through InflateRectangle with -4 and
            // filled with the border color.
            drawer.FillEllipse( new SolidBrush( this.Style.BorderColor ), DrawingUtils.InflateRectangle( bulletBounds, -4 ) );

            bnds = this.Bounds;
            // The text starts 20 units in, leaving a 5-unit gap after the 15-unit bullet, and it
            // loses those 20 units of width.
            RectangleF textBounds = new RectangleF( bnds.X + 20, this.Bounds.Y, Bounds.Width - 20, Bounds.Height );

            StringFormat frmt = new StringFormat();
            frmt.Alignment = StringAlignment.Near;
            // Text sits at the left and is centered vertically, which lines it up with the bullet.
            frmt.LineAlignment = StringAlignment.Center;

            drawer.DrawString( this.Name, this.Style.TextFont, this.Style.TextBrush, textBounds, frmt );
        }
        #region Save and load methods

        protected override void SaveDetails( XmlTextWriter xw ) {
        }

        protected override void SetDetailsFromXElement( XElement elem ) {
        }
        
        protected override void LoadItemDetails( XElement elem ) {
        }
        
        #endregion
    }
}
