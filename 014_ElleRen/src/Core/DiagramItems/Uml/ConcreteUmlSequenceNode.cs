/*
 * Represents a UML sequence node drawn as a dashed rounded rectangle with shadow, background,
 * stereotypes, name and tagged values, using the standard top layout. It accepts any element or
 * model element as content and confines nested children to the area below the name line.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exceptions;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlSequenceNode : ConcreteEntity<UmlSequenceNode>
    {
        #region Constructors

        protected ConcreteUmlSequenceNode() { }

        public ConcreteUmlSequenceNode(UmlSequenceNode element)
            : base(element)
        {
        }

        public ConcreteUmlSequenceNode(UmlSequenceNode element, RectangleF bounds)
            : base(element, bounds)
        {
        }


        #endregion

        #region Methods

        /// <summary>
        /// The default size is 200 wide by 150 high.
        /// </summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 200, 150);

        /// <summary>
        /// Shadow and background are painted first, so the 10-on, 7-off dashed border lands on top
        /// of them. Stereotypes, name and tagged values are drawn last, in that order.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            var bounds = Bounds;
            var path = DrawingUtils.GetRoundRectPath(bounds, 10);

            drawer.DrawPathShadow(itemStyle, path, bounds);
            drawer.DrawPathBackground(itemStyle, path, bounds);

            Pen borderPen;
            using (borderPen = new Pen(itemStyle.Border.BorderColor, itemStyle.Border.BorderWidth))  {
                borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                borderPen.DashPattern = DrawingUtils.FixDashPattern(itemStyle.Border.BorderWidth, new float[] { 10, 7 });
                drawer.DrawPath(borderPen, path);
            }
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            // Uses the same radius of 10 as DrawElement, so the outline matches the drawn shape.
            return DrawingUtils.GetRoundRectPath(Bounds, 10);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            return CalculateStandardTopLayout(drawer);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }


        /// <summary>
        /// The nesting area runs from afterNameLineY down to the bottom edge. With bounds 0, 0,
        /// 200, 150 and afterNameLineY 30, it spans X 0 to 200 and Y 30 to 150, leaving the name
        /// header out.
        /// </summary>
        public override RectangleF GetContainerNestingArea()
        {
            var bounds = Bounds;
            return RectangleF.FromLTRB(bounds.X, this.afterNameLineY, bounds.Right, bounds.Bottom);
        }

        protected override Boolean IsInContainerMainAreaInternal(PointF location)
        {
            // Points on the name are rejected before the base class check runs.
            if (NameBounds.Contains(location))
                return false;
            return base.IsInContainerMainAreaInternal(location);
        }


        /// <summary>
        /// Accepts every element and every model element without checking their type.
        /// </summary>
        public override Boolean CanBeUsedAsContainerFor(IConcreteDiagramElement element) => true;

        public override Boolean CanBeUsedAsContainerFor(IModelElement modelElement) => true;

        #endregion
    }
}
