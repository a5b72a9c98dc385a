/*
 * Draws a UML use case as an ellipse filling its bounds, with stereotypes and name placed by the
 * base class's standard centred layout, and places connection points on that ellipse. Draw redoes
 * the layout when LayoutInvalidated is set or the layout hash has changed. It then draws the
 * selection and hover outlines before shadow, fill, border and text. No XML details are kept.
 */
using System;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Drawing;
using System.Xml;
using ElleRen.Utils;
using System.Xml.Linq;


namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlUseCase : ElleRen.DiagramItems.Concrete.ConcreteEntity
    {
        protected ConcreteUmlUseCase() { }

        public ConcreteUmlUseCase(UmlUseCase umlUseCase) : base(umlUseCase)
        {
        }

        public ConcreteUmlUseCase(UmlUseCase umlUseCase, RectangleF bounds)
            : base(umlUseCase, bounds)
        {
        }

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 120, 75);
        }


        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover)
            {
                drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            drawer.DrawEllipseShadow(this, Style, bounds);
            drawer.DrawEllipseBackground(Style, bounds);
            drawer.DrawEllipseBorder(Style, bounds);
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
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

        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // The base class turns the perimeter position into an angle, which is then mapped to a
            // point on the ellipse whose semi-axes are half the width and half the height; for the
            // 120 by 75 default these are 60 and 37.5.
            PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            return Point.Round(DrawingUtils.GetPointOnEllipse(center, bounds.Width / 2.0f, bounds.Height / 2.0f, angle));
        }

    }
}
