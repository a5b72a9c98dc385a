/*
 * Draws a UML accept-time-event action as two triangles meeting at a point, with its name and any
 * stereotype or tagged-value text below. The layout is rebuilt before drawing when it is
 * invalidated or the layout hash has changed. CalculateLayout puts the name against the bottom
 * edge and passes the running Y to the stereotype and tagged-value layouts. GetDrawingBounds
 * removes the height of that text from the bounds and asks for a 3:2 rectangle inside what
 * remains. GetOutlinePath builds the figure in that rectangle, so the selection, hover, shadow,
 * fill and border outline gets smaller as more text is shown.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using ElleRen.Core.Projecting.Styles;
using ElleRen.ProjectXml;
using System.Drawing;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Fields;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlAcceptTimeEventAction : ConcreteEntity<UmlAcceptTimeEventAction>
    {
        protected ConcreteUmlAcceptTimeEventAction()
        {
        }

        public ConcreteUmlAcceptTimeEventAction(UmlAcceptTimeEventAction element) 
            : base(element)
        {

        }

        public ConcreteUmlAcceptTimeEventAction(UmlAcceptTimeEventAction element, RectangleF bounds) 
            : base(element, bounds)
        {
        }

        /// <summary>
        /// The default size is 90 by 85.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 90, 85);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout must run first, because the outline reads NameBounds and the field bounds
            // that the layout produces.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            var drawingBounds = GetDrawingBounds();

            GraphicsPath outlinePath = GetOutlinePath();

            if (param.IsSelected)
            {
                drawer.DrawPath(drawer.SelectionPen, outlinePath);
            }

            if (param.IsHover)
            {
                drawer.DrawPath(drawer.HoverPen, outlinePath);
            }

            drawer.DrawPathShadow(Style, outlinePath, bounds);

            drawer.DrawPathBackground(Style, outlinePath, bounds);
            drawer.DrawPathBorder(Style, outlinePath, bounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        private RectangleF GetDrawingBounds()
        {
            // The height removed is the name height plus the heights of the displayed stereotype
            // and tagged-value fields. Example: a name of 15 and two stereotypes of 12 each take
            // 39 off the height before the 3:2 rectangle is fitted.
            float minHeight = NameBounds.Height;
            if (AreStereotypesDisplayed)
            {
                minHeight += Fields.AsParallel().Where(x => x.Field is StereotypeField).Sum(field => field.Bounds.Height);
            }
            if (AreTaggedValuesDisplayed)
            {
                minHeight += Fields.AsParallel().Where(x => x.Field is TaggedValueField).Sum(field => field.Bounds.Height);
            }
            RectangleF drawingBounds = MathUtils.GetRectangleWithRatio(new SizeF(3, 2), new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height - minHeight));
            return drawingBounds;
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            ClearFields(0);

            // The name is laid out upward from the bottom edge. Example: bottom 185 and a measured
            // name height of 14 put the name at Y 171.
            float realY = bounds.Bottom;

            float heightSize = drawer.MeasureNameString(Style, GetDisplayedName(), bounds.Width).Height;
            realY -= heightSize;

            NameBounds = new RectangleF(bounds.Left, realY, bounds.Width, heightSize);

            CalculateStereotypesLayout(drawer, bounds, ref realY);
            CalculateTaggedValues(drawer, bounds, ref realY);

            ConfirmFieldLayout();

            // Storing the hash and clearing the flag lets DrawElement skip the layout until the
            // hash or flag changes again.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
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

        public override GraphicsPath GetOutlinePath()
        {
            RectangleF drawingBounds = GetDrawingBounds();
            GraphicsPath outlinePath = new GraphicsPath();
            outlinePath.StartFigure();
            // The path goes from top-left to bottom-right, along the bottom, from bottom-left to
            // top-right, then along the top. The two diagonals cross at the centre, giving two
            // triangles that meet tip to tip.
            outlinePath.AddLine(drawingBounds.X, drawingBounds.Y, drawingBounds.Right, drawingBounds.Bottom);
            outlinePath.AddLine(drawingBounds.Right, drawingBounds.Bottom, drawingBounds.X, drawingBounds.Bottom);
            outlinePath.AddLine(drawingBounds.X, drawingBounds.Bottom, drawingBounds.Right, drawingBounds.Y);
            outlinePath.AddLine(drawingBounds.Right, drawingBounds.Y, drawingBounds.X, drawingBounds.Y);
            outlinePath.CloseFigure();
            return outlinePath;
        }
    }
}
