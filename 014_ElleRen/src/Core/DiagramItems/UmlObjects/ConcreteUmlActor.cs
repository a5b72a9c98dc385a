/*
 * Draws a UML actor as a stick figure, with its name, stereotypes and tagged values, and keeps its
 * width at half its height. DoGripAction records which axis the user is dragging in two flags
 * before handing over to the base class. ApplyBoundsConstraints reads those flags to decide which
 * side follows the other. GetOutlinePath builds the same figure as a path, and GetAutoSize adds
 * 100 to the measured text height to make room for the figure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.DiagramRendering.Styles;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;

using ElleRen.Core.Commands;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActor : ConcreteLabeledElement<UmlActor>
    {
        #region Private fields
        /// <summary>
        /// These flags are set by DoGripAction and read by ApplyBoundsConstraints. They keep their
        /// values until the next grip action resets them.
        /// </summary>
        private bool resizeByWidth;
        private bool resizeByHeight;
        #endregion

        #region Constructors
        protected ConcreteUmlActor() { }

        public ConcreteUmlActor(UmlActor umlActor) : base(umlActor) { }

        public ConcreteUmlActor(UmlActor umlActor, RectangleF bounds) : base(umlActor, bounds) { }
        #endregion

        #region Inherited methods
        public override RectangleF GetDefaultBounds()
        {
            // The default 50x120 is not in the 1:2 ratio. The ratio-fit branch of
            // ApplyBoundsConstraints would reduce the height to 100.
            return new RectangleF(0, 0, 50, 120);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Bounds);
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Bounds);

            Shapes.DrawStickMan(drawer, param, this, Style, bounds);

            DrawName(drawer, param);
            DrawStereotypes(drawer, param);
            DrawTaggedValues(drawer, param);
        }

        public override ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // Both flags are reset first, so a grip that is not a side grip, such as a corner,
            // falls through to the ratio-fit branch.
            resizeByHeight = false;
            resizeByWidth = false;

            // Left and right grips change the width, while top and bottom grips change the height.
            if (grip.Type == GripType.RightSize || grip.Type == GripType.LeftSize)
                resizeByWidth = true;
            else if (grip.Type == GripType.TopSize || grip.Type == GripType.BottomSize)
                resizeByHeight = true;

            return base.DoGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        }

        public override void ApplyBoundsConstraints()
        {
            // The dragged side decides the result. Dragging the width to 60 makes the height 120,
            // and dragging the height to 90 makes the width 45.
            if (resizeByWidth)
                bounds.Height = bounds.Width * 2;
            else if (resizeByHeight)
                bounds.Width = bounds.Height / 2;
            else
            {
                // With no side drag, the dimension that is too large is reduced. For 80x120, 160
                // is greater than 120, so the width becomes 60. For 40x120, the height becomes 80.
                if (bounds.Width * 2 > bounds.Height)
                    bounds.Width = bounds.Height / 2;
                else
                    bounds.Height = bounds.Width * 2;
            }
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
        {
            var r = base.GetAutoSize(drawer, includeNested, maxWidth);
            // The extra 100 in height is space for the stick figure above the text the base class
            // measured.
            r.Height += 100;
            return r;
        }
        #endregion

        #region XML related
        protected override void SaveDetails(SimXmlWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements abstract methods
        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Outline path
        public override GraphicsPath GetOutlinePath()
        {
            // The head is a circle one quarter of the height across, centred horizontally at the
            // top. For a 50x100 actor it is 25x25, starting 12.5 from the left edge.
            var center = new RectangleF(Bounds.Left + Bounds.Width / 2 - Bounds.Height / 8, Bounds.Top,
                                               Bounds.Height / 4, Bounds.Height / 4);

            // The point named arms sits at five-eighths of the height on the centre line, where
            // the body line ends and both legs start.
            PointF arms = new PointF(center.Left + center.Width / 2, Bounds.Top + (Bounds.Height / 8) * 5);

            var path = new GraphicsPath();
            path.AddEllipse(center);
            // Each StartFigure keeps the next stroke from being joined to the previous one by a
            // connecting line.
            path.StartFigure();
            path.AddLine(center.Left + center.Width / 2, center.Bottom, arms.X, arms.Y);
            path.StartFigure();
            // The horizontal line runs across the full width at one third of the height.
            path.AddLine(Bounds.Left, Bounds.Top + Bounds.Height / 3, Bounds.Right, Bounds.Top + Bounds.Height / 3);
            path.StartFigure();
            // Both legs form one figure, running from the bottom-left corner up to the arms point
            // and down to the bottom-right corner.
            path.AddLine(Bounds.Left, Bounds.Bottom, arms.X, arms.Y);
            path.AddLine(arms.X, arms.Y, Bounds.Right, Bounds.Bottom);

            return path;
        }
        #endregion
    }
}
