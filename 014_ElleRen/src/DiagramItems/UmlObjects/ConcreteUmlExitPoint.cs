using System;
using ElleRen.DiagramItems.Concrete;
using System.Drawing;
using ElleRen.Visualisation;
using ElleRen.Projecting;
using ElleRen.Utils;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable()]
    internal class ConcreteUmlExitPoint : ConcreteBorderElement
    {
        #region Constructors

        protected ConcreteUmlExitPoint()
        {
            
        }
        
        public ConcreteUmlExitPoint(UmlExitPoint exitPoint)
            :base(exitPoint)
        {

        }

        public ConcreteUmlExitPoint(UmlExitPoint exitPoint, RectangleF bounds)
            :base(exitPoint, bounds)
        {

        }
        #endregion

        protected override void SaveDetails(XmlTextWriter xw)
        {
 
        }

        #region Methods

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
            {
                drawer.DrawRoundRectangle(drawer.SelectionPen, this.Bounds, 10);

            }

            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, this.Bounds, 10);
            }

            // Shadow first, then fill, then outline, so each layer paints over the one before.
            drawer.DrawEllipseShadow(this, Style, bounds);

            

            drawer.DrawEllipseBackground(Style, bounds);
            drawer.DrawEllipseBorder(Style, bounds);

            PointF center = DrawingUtils.GetCenterOfRectangle(this.bounds);
            // The width is used as the diameter, so the shape assumes square bounds.
            float radius = this.bounds.Width / 2;

            // Points at 45° steps on the circle: joining opposite ones draws the two strokes of
            // the X.
            PointF angle45 = DrawingUtils.GetPointOnCircle(center, radius, 45);
            PointF angle135 = DrawingUtils.GetPointOnCircle(center, radius, 135);
            PointF angle225 = DrawingUtils.GetPointOnCircle(center, radius, 225);
            PointF angle315 = DrawingUtils.GetPointOnCircle(center, radius, 315);

            drawer.DrawLine(Style.BorderPen, angle45, angle225);
            drawer.DrawLine(Style.BorderPen, angle135, angle315);
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
           
        }
        protected override void LoadItemDetails(XElement elem)
        {

        }

        /// <summary>
        /// Maps a perimeter position to a point on the circle rather than on the bounding
        /// rectangle.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            PointF center = DrawingUtils.GetCenterOfRectangle(this.bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);

            return Point.Round(DrawingUtils.GetPointOnCircle(center, this.bounds.Width / 2f, angle));
        }

        #endregion
    }
}
