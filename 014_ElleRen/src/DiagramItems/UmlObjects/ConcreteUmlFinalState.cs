/*
 * Draws a UML final state as a filled disc inside a circle outline, 25 by 25 by default.
 * Connection points are placed on that circle rather than on the bounding rectangle. Saving and
 * loading add nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Projecting.UndoAndRedo;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlFinalState : ConcreteEntity {
        protected ConcreteUmlFinalState() : base() {

        }

        public ConcreteUmlFinalState(UmlFinalState umlFinalState)
            : base(umlFinalState) {

        }

        public ConcreteUmlFinalState(UmlFinalState umlFinalState, RectangleF bounds)
            : base(umlFinalState, bounds) {

        }

        protected override RectangleF GetDefaultBounds() {
            return new RectangleF(0,0,25,25);
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            if (param.IsSelected) {
                drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover) {
                drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            // Inflating by -2 on each side leaves a 2-unit ring between the disc and the outline;
            // with the default 25×25 bounds, the disc is 21×21.
            drawer.FillEllipse(new SolidBrush(this.Style.BorderColor), Rectangle.Inflate(Rectangle.Round(Bounds), -2, -2));
            drawer.DrawEllipse(this.Style.BorderPen, Rectangle.Round(Bounds));
        }

        protected override void SaveDetails(XmlTextWriter xw) {
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }

        protected override void LoadItemDetails(XElement elem) {
        }

        /// <summary>
        /// The radius is half the width, so points fall on the drawn outline only while the bounds
        /// stay square; the base class turns the perimeter position into an angle.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition) {
            PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
            float perimeterAngle = GetAngleFromPerimeterPosition(perimeterPosition);

            return Point.Round(DrawingUtils.GetPointOnCircle(center, bounds.Width / 2, perimeterAngle));
        }
    }
}
