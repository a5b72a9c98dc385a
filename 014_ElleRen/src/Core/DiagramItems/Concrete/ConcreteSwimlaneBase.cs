/*
 * Draws a swimlane container that can be vertical or horizontal while reusing a single vertical
 * layout. For horizontal lanes, CalculateLayout and DrawHorizontal swap the bounds' width and
 * height for a moment, so the base layout and text drawing run as if the lane were vertical. The
 * text is then rotated 270 degrees through a graphics transform, and each swap is paired with a
 * swap back. Field lookups map points and field rectangles between horizontal coordinates and the
 * swapped vertical ones by exchanging their x and y offsets from the bounds origin. The nesting
 * area and the main-area test put nested items below the header in vertical mode and to its right
 * in horizontal mode.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.Concrete
{
    [Serializable]
    public abstract class ConcreteSwimlaneBase : ConcreteEntity, IConcreteSwimlane
    {
        public override bool IsRotationSupported
        {
            get { return false; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        private bool isVertical;
        [Comparable]
        public virtual bool IsVertical
        {
            get { return isVertical; }
            // After a layout refresh, nested elements reapply their bounds constraints, but only
            // when more than one is nested, since the header moves between the top and the left
            // side.
            set { 
                   isVertical = value;
                   RefreshLayout();
                   if (NestedElements.Count > 1)
                       foreach (ConcreteDiagramElement item in NestedElements)
                           item.ApplyBoundsConstraints();
                }
        }

        /// <summary>
        /// When true the box is drawn with all four sides; otherwise the side opposite the header
        /// stays open.
        /// </summary>
        private bool isClosed;
        [Comparable]
        public bool IsClosed
        {
            get { return isClosed; }
            set { isClosed = value; }
        }

        [Comparable]
        public bool IsCollapsed { get; set; }

        protected ConcreteSwimlaneBase() : base()
        {   
        }

        public ConcreteSwimlaneBase(ModelElement swimlane) : base(swimlane)
        {      
        }

        public ConcreteSwimlaneBase(ModelElement swimlane, RectangleF bounds)
            : base(swimlane, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Default size is 600 by 200, matching a horizontal lane.
            return new RectangleF(0, 0, 600, 200);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is recomputed when it was invalidated or when the layout hash no longer
            // matches the cached one.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionOverPen, bounds);
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, bounds);

            if (IsVertical)
            {
                DrawVertical(drawer, param);
                return;
            }

            DrawHorizontal(drawer, param);
        }

        private void DrawVertical(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawVerticalBox(drawer, param);
            DrawVerticalTexts(drawer, param);
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // Horizontal lanes are laid out with width and height swapped, so NameBounds and the
            // text boxes come out in vertical-orientation coordinates that DrawHorizontal later
            // rotates.
            if (!IsVertical)
                SwitchSize();

            base.CalculateLayout(drawer);

            // switch back for fields
            if (!IsVertical)
                SwitchSize();
        }

        /// <summary>
        /// Swaps only width and height, leaving X and Y as they are; calling it twice restores the
        /// original bounds.
        /// </summary>
        private void SwitchSize()
        {
            float tmp = bounds.Height;
            bounds.Height = bounds.Width;
            bounds.Width = tmp;
        }

        private void DrawHorizontal(DiagramDrawer drawer, DrawingParameters param)
        {
            // draw box
            DrawHorizontalBox(drawer, param);

            // draw box content
            // temporary change of bounds to be able to reuse functions of vertical drawing
            SwitchSize();
            // The transform is saved and restored around the text drawing so drawing that follows
            // is not rotated.
            Matrix saved = drawer.Graphics.Transform;
            Matrix m = GetVerticalMatrix(drawer);
            drawer.Graphics.Transform = m;

            DrawVerticalTexts(drawer, param);

            drawer.Graphics.Transform = saved;
            SwitchSize();
        }

        /// <summary>
        /// Rotates 270 degrees about the bounds' bottom-left corner in screen coordinates and then
        /// translates by amounts taken from the screen size of the swapped bounds, so text laid out
        /// for the vertical shape is drawn across the horizontal lane.
        /// </summary>
        private Matrix GetVerticalMatrix(DiagramDrawer drawer)
        {
            Matrix m = new Matrix();
            Size s = drawer.RectangleToScreen(bounds).Size;
            PointF vector = new PointF(s.Width, s.Height);
            m.RotateAt(270, drawer.PointToScreen(new PointF(bounds.X, bounds.Bottom)));
            m.Translate(vector.Y - vector.X, vector.Y);
            return m;
        }

        private void DrawVerticalBox(DiagramDrawer drawer, DrawingParameters param)
        {
            GraphicsPath path = new GraphicsPath();

            if (isClosed)
                path.StartFigure();
            // An open vertical box has left, top and right sides; the bottom line is added only
            // when closed.
            path.AddLine(Bounds.X, Bounds.Bottom, Bounds.X, Bounds.Y);
            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
            path.AddLine(Bounds.Right, Bounds.Y, Bounds.Right, Bounds.Bottom);
            if (isClosed)
            {
                path.AddLine(Bounds.Right, Bounds.Bottom, Bounds.X, Bounds.Bottom);
                path.CloseFigure();
            }

            // The header divider is its own figure, placed below the name or the last tagged
            // value, whichever is lower, plus bottom padding and 5; e.g. name bottom 40 and
            // padding 4 give y = 49.
            path.StartFigure();
            float y = NameBounds.Bottom;
            if (taggedValuesBounds.Count > 0)
                y = Math.Max(y, taggedValuesBounds[taggedValuesBounds.Count - 1].Bottom);
            y += Style.Padding.Bottom + 5;
            path.AddLine(Bounds.X, y, Bounds.Right, y);
            path.CloseFigure();

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, Bounds);
            drawer.DrawPathBorder(Style, path, bounds);
        }

        private void DrawHorizontalBox(DiagramDrawer drawer, DrawingParameters param)
        {
            GraphicsPath path = new GraphicsPath();

            if (isClosed)
                path.StartFigure();
            // An open horizontal box has bottom, left and top sides; the right side is added only
            // when closed.
            path.AddLine(Bounds.Right, Bounds.Bottom, Bounds.X, Bounds.Bottom);
            path.AddLine(Bounds.X, Bounds.Bottom, Bounds.X, Bounds.Y);
            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
            if (isClosed)
            {
                path.AddLine(Bounds.Right, Bounds.Y, Bounds.Right, Bounds.Bottom);
                path.CloseFigure();
            }

            path.StartFigure();
            // The header depth is computed from NameBounds in swapped vertical coordinates, where
            // it is a y value.
            float x = NameBounds.Bottom;
            if (taggedValuesBounds.Count > 0)
                x = Math.Max(x, taggedValuesBounds[taggedValuesBounds.Count - 1].Bottom);
            x += Style.Padding.Bottom + 5;
            // Turns that y value into an x by moving it from the Y origin to the X origin; e.g.
            // bounds at (100,50) and a value of 89 give x = 139, 39 units in from the left edge.
            x = x - bounds.Y + bounds.X;
            path.AddLine(x, Bounds.Y, x, Bounds.Bottom);
            path.CloseFigure();

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, Bounds);
            drawer.DrawPathBorder(Style, path, bounds);
        }

        private void DrawVerticalTexts(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // A horizontal point is moved into the swapped frame by exchanging its offsets, e.g.
            // (X+70, Y+20) becomes (X+20, Y+70) relative to the bounds origin.
            if (!IsVertical)
            {
                float dx = location.X - bounds.X;
                float dy = location.Y - bounds.Y;
                location = Point.Round(new PointF(bounds.X + dy, bounds.Y + dx));
            }
            DiagramNavigableField field = base.GetFieldAtNormalized(location);
            // The found field's rectangle is mapped back the same way, with its width and height
            // exchanged.
            if (!IsVertical && field != null)
            {
                float dx = field.Bounds.X - bounds.X;
                float dy = field.Bounds.Y - bounds.Y;
                field.Bounds = Rectangle.Round(
                    new RectangleF(bounds.X + dy, bounds.Y + dx, field.Bounds.Height, field.Bounds.Width));
            }
            return field;
        }

        public override DiagramNavigableField GetField(Projecting.Fields.IElementField field)
        {
            // Applies the same mapping back to horizontal coordinates for a lookup by field.
            DiagramNavigableField f = base.GetField(field);
            if (!IsVertical && f != null)
            {
                float dx = f.Bounds.X - bounds.X;
                float dy = f.Bounds.Y - bounds.Y;
                f.Bounds = Rectangle.Round(
                    new RectangleF(bounds.X + dy, bounds.Y + dx, f.Bounds.Height, f.Bounds.Width));
            }
            return f;
        }

        /// <summary>
        /// Vertical mode: the area below the name, plus bottom padding and 5. Horizontal mode: the
        /// area to the right of a header whose depth is NameBounds.Height plus the same margin.
        /// </summary>
        public override RectangleF GetContainerNestingArea()
        {
            if (IsVertical)
                return RectangleF.FromLTRB(bounds.X,
                    NameBounds.Bottom + Style.Padding.Bottom + 5, bounds.Right, bounds.Bottom);
            return RectangleF.FromLTRB(bounds.X + NameBounds.Height + 5 + Style.Padding.Bottom,
                bounds.Y, bounds.Right, bounds.Bottom);
        }

        /// <summary>
        /// The comparison is strict, so a point exactly at the name edge plus 5 counts as outside
        /// the main area.
        /// </summary>
        public override bool IsInContainerMainArea(Point location)
        {
            if (IsVertical)
                return location.Y > NameBounds.Bottom + 5;
            return location.X > bounds.X + NameBounds.Height + 5;
        }
    }
}
