/*
 * Draws a UML exit point as a circle crossed by an X, placed on a container border by
 * ConcreteBorderElement. Selection and hover appear as rounded rectangles with radius 10.
 * Connectors attach through GetPointOnBorder, which turns a perimeter position into an angle and
 * the matching point on the circle. Saving and loading keep no extra details.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using System.Xml;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable()]
    public class ConcreteUmlExitPoint : ConcreteBorderElement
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

        /// <summary>
        /// Nothing beyond the base item data is written.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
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

            drawer.DrawEllipseShadow(Style, bounds);

            

            drawer.DrawEllipseBackground(Style, bounds);
            drawer.DrawEllipseBorder(Style, bounds);

            PointF center = DrawingUtils.GetCenterOfRectangle(this.bounds);
            // The radius comes from the width, so the X and the border points assume a circle as
            // wide as the bounds.
            float radius = this.bounds.Width / 2;

            PointF angle45 = DrawingUtils.GetPointOnCircle(center, radius, 45);
            PointF angle135 = DrawingUtils.GetPointOnCircle(center, radius, 135);
            PointF angle225 = DrawingUtils.GetPointOnCircle(center, radius, 225);
            PointF angle315 = DrawingUtils.GetPointOnCircle(center, radius, 315);

            // 45° and 225° are opposite points, as are 135° and 315°. Each line is therefore a
            // diameter, and the two lines cross at the centre.
            drawer.DrawLine(Style.BorderPen, angle45, angle225);
            drawer.DrawLine(Style.BorderPen, angle135, angle315);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
           
        }
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {

        }

        public override Point GetPointOnBorder(double perimeterPosition)
        {
            PointF center = DrawingUtils.GetCenterOfRectangle(this.bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);

            // The point on the circle is rounded to whole pixels.
            return Point.Round(DrawingUtils.GetPointOnCircle(center, this.bounds.Width / 2f, angle));
        }

        #endregion
    }
}
