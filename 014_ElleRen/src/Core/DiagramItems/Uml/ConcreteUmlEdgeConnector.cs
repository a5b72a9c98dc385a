using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Drawing.Drawing2D;
using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// This class is the concrete implementation of the abstract class UmlEdgeConnector
    /// </summary>
    [Serializable]
    public class ConcreteUmlEdgeConnector : ConcreteEntity<UmlEdgeConnector>
    {
        /// <summary>
        /// The default constructor. For use by Serializers. 
        /// Do not use to create this class in code.
        /// </summary>
        protected ConcreteUmlEdgeConnector()
            : base()
        {
        }

        /// <summary>
        /// Used by Drag and Drop and the Toolbox to create this item in the diagram.
        /// </summary>
        /// <param name="element">The UML edge connector defined in the project file</param>
        public ConcreteUmlEdgeConnector(UmlEdgeConnector element)
            : base(element)
        {
        }

        public ConcreteUmlEdgeConnector(UmlEdgeConnector element, RectangleF bounds) : base(element, bounds)
        {
        }

        /// <summary>
        /// 30 by 30 is square, which matches the square that ApplyBoundsConstraints enforces.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 30, 30);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            // Shadow first, then fill, then border, so each layer paints over the one before.
            drawer.DrawEllipseShadow(style, bounds);
            drawer.DrawEllipseBackground(style, bounds);
            drawer.DrawEllipseBorder(style, bounds);

            DrawName(drawer, param);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            return ShapeLibrary.GetEllipsePath(Bounds);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Uses the inscribed circle's radius (half the margin width) at any angle, ignoring side
        /// orientation, so connections attach anywhere on the circle.
        /// </summary>
        protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
        {

            var r = GetMarginBounds();
            var center = DrawingUtils.GetCenterOfRectangle(r);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            return Point.Round(DrawingUtils.GetPointOnCircle(center, r.Width / 2, angle));
            //for uml edge connector ignore the border orientation of the element and place it on any relative angle according to perimeter position
        }

        /// <summary>
        /// Shrinks to the smaller side and keeps the top-left corner. For example, 40 by 30 becomes
        /// 30 by 30.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            // keep the element square by using the smaller side for both dimensions
            var bounds = Bounds;
            var width = Math.Min(bounds.Width, bounds.Height);
            SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(width, width)), true);
        }
    }
}
