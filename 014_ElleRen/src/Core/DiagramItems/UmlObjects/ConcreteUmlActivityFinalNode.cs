/*
 * Draws a UML activity final node as a circle, with a ring traced in the border pen and an inner
 * disc filled in the border colour, followed by the name. DrawElement recalculates the layout
 * first whenever the layout is invalidated or the layout hash has changed. ApplyBoundsConstraints
 * keeps the bounds square, which GetPointOnBorder relies on when it uses half the width as the
 * circle's radius. The XML hooks are empty, so this type stores nothing beyond what its base class
 * handles.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivityFinalNode : ConcreteLabeledElement<UmlActivityFinalNode>
    {
        #region Properties
        /// <summary>
        /// Rotation is always reported as unsupported for this node.
        /// </summary>
        public override bool IsRotationSupported
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Constructor
        protected ConcreteUmlActivityFinalNode() { }

        public ConcreteUmlActivityFinalNode(UmlActivityFinalNode element) : base(element) { }

        public ConcreteUmlActivityFinalNode(UmlActivityFinalNode element, RectangleF bounds) : base(element, bounds) { }

        public override RectangleF GetDefaultBounds()
        {
            // The default size is 25x25, which is already square, so ApplyBoundsConstraints leaves
            // it unchanged.
            return new RectangleF(0, 0, 25, 25);
        }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is rebuilt before drawing, so the name bounds used by DrawName are
            // current.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            if (param.IsSelected)
                drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));

            // The shadow is drawn before the fill so that it lies beneath the node.
            drawer.DrawEllipseShadow(Style, bounds);

            // Shrinking the rounded bounds by 3 on every side gives the inner disc. For 25x25
            // bounds this is a 19x19 disc, which leaves a 3-pixel gap inside the outer ring.
            drawer.FillEllipse(new SolidBrush(Style.Border.BorderColor), Rectangle.Inflate(Rectangle.Round(Bounds), -3, -3));
            drawer.DrawEllipse(Style.Border.BorderPen, Rectangle.Round(Bounds));

            DrawName(drawer, param);
        }
        #endregion

        #region XML related
        protected override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements ConcreteItem
        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // The width is used as the diameter, which is only exact because
            // ApplyBoundsConstraints keeps the width equal to the height.
            var rectCenter = DrawingUtils.GetCenterOfRectangle(bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);

            return Point.Round(DrawingUtils.GetPointOnCircle(rectCenter, bounds.Width / 2, angle));
        }
        public override void ApplyBoundsConstraints()
        {
            // The longer side is cut down to the shorter one while the top-left corner stays
            // fixed. For example, 40x25 becomes 25x25.
            var minLen = (float)Math.Min(bounds.Width, bounds.Height);
            bounds = new RectangleF(bounds.Location, new SizeF(minLen, minLen));
        }
        #endregion
    }
}
