/*
 * Draws a UML collaboration as a dashed ellipse with its name and stereotypes placed by the
 * centred layout, and finds points on that ellipse for attaching lines. Draw refreshes the layout
 * when needed, then paints the selection and hover outlines, the shadow, the background and the
 * dashed border. It adds no saved data of its own.
 */
using System;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Xml.Linq;
using ElleRen.Utils;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlCollaboration : ConcreteEntity
    {
        #region Constructors
        protected ConcreteUmlCollaboration()
            : base()
        {
        }
        public ConcreteUmlCollaboration(UmlCollaboration umlCollaboration)
            : base(umlCollaboration)
        {

        }
        public ConcreteUmlCollaboration(UmlCollaboration umlCollaboration, RectangleF bounds)
            : base(umlCollaboration, bounds)
        {
            
        }
        #endregion

        #region Drawing
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || (cachedLayoutHash != GetLayoutHash()))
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

            // GDI+ scales dash pattern entries by the pen width, so a border width of 2 gives
            // 14-unit dashes and 8-unit gaps.
            Pen p = new Pen(Style.BorderColor, (float)Style.BorderWidth);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            p.DashPattern = new float[] { 7.0f, 4.0f };
            drawer.DrawEllipse(p, Rectangle.Round(Bounds));

            DrawName(drawer, param);
            DrawStereotypes(drawer, param);
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            // The base centre layout places the name and stereotypes, rather than stacking them
            // from the top.
            CalculateStandardCenterLayout(drawer);
        }
        #endregion

        #region Saving
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }
        #endregion

        #region Loading
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
        #endregion

        #region Border
        /// <summary>
        /// Nalezeni pozice na hranici pro zadanou pozici na perimetru.
        /// </summary>
        /// <param name="perimeterPosition">Pozice na perimetru (hodnota 0 az 1).</param>
        /// <returns>Bod na hranici.</returns>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // Uses the centre of bounds and half its width and height as radii. For bounds 100 by
            // 60 at the origin, the point lies on an ellipse centred at (50, 30) with radii 50 and
            // 30, and the result is rounded to whole units.
            PointF p = DrawingUtils.GetCenterOfRectangle(bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            return Point.Round(DrawingUtils.GetPointOnEllipse(p, bounds.Width / 2, bounds.Height / 2, angle));
        }
        #endregion
    }
}
