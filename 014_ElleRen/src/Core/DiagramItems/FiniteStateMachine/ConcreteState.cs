/*
 * Model element and diagram shape for a finite-state-machine state. The shape is a rounded outline
 * whose corner size equals its smaller side, with the state name centred inside. When the model's
 * EntryAction is non-empty, layout splits the shape into halves: the name goes in the top half and
 * the action text in the bottom half, with a divider line between them. The action area is stored
 * in actionBounds during layout, and both drawing and hit-testing read it later, so layout must
 * run before either of them. Editing the action through SetField invalidates the layout so the
 * split is worked out again.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.FiniteStateMachine
{
    [Serializable]
    public class ConcreteState : ConcreteEntity<State>
    {
        /// <summary>
        /// Padded lower-half rectangle for the entry action text, in diagram coordinates. It is
        /// assigned only by CalculateLayoutInternal when an entry action exists.
        /// </summary>
        private RectangleF actionBounds;

        protected ConcreteState()
        {
        }

        public ConcreteState(State item) : base(item)
        {
        }

        public ConcreteState(State item, RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Square default size, so the rounded outline starts out as 90 by 90.
            return new RectangleF(0, 0, 90, 90);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;
            // The corner size is the smaller of width and height, so the outline rounds as far as
            // the shape allows. GetElementOutlinePath builds the same path for hit-testing.
            var outPath = DrawingUtils.GetRoundRectPath(bounds, Math.Min(bounds.Width, bounds.Height));
            drawer.DrawPathShadow(style, outPath, bounds);
            drawer.DrawPathBackground(style, outPath, bounds);
            drawer.DrawPathBorder(style, outPath, bounds);

            DrawName(drawer, param);

            // Draw entry action
            if (!string.IsNullOrEmpty(ModelElement.EntryAction))
            {
                // The divider runs across the vertical midpoint, 2 units inside the left and right
                // padding. For bounds at Y=10 with height 90, it sits at Y=55.
                drawer.DrawLine(style, new PointF(bounds.X + style.Padding.Left + 2, bounds.Y + (bounds.Height / 2)),
                        new PointF(bounds.Right - style.Padding.Right - 2, bounds.Y + (bounds.Height / 2)));
                // Draws the action text into the area computed during layout, not into the current
                // Bounds.
                drawer.DrawString(ModelElement.EntryAction, style.TextStyle, actionBounds);
            }
        }

        /// <summary>
        /// With no entry action, the standard centred layout uses the whole shape for the name.
        /// Otherwise the name is centred in the top half only.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            if (string.IsNullOrEmpty(ModelElement.EntryAction))
            {
                return CalculateStandardCenterLayout(drawer);
            }
            else
            {
                var outBounds = Bounds;
                var nameBounds = new RectangleF(outBounds.X, outBounds.Y, outBounds.Width, outBounds.Height / 2);
                // Shifts the top-half rectangle down by half the height. For Y=0 and height 90,
                // the name takes 0 to 45 and the entry area takes 45 to 90.
                var entryBounds = DrawingUtils.OffsetRectangle(nameBounds, 0, outBounds.Height / 2);

                // Padding is removed so the action text does not touch the outline or the divider.
                actionBounds = DrawingUtils.DeflateRectangle(entryBounds, Style.Padding);

                return CalculateStandardCenterLayout(drawer, nameBounds);
            }
        }

        protected override string GetCustomIDSeparator()
        {
            // A line break is used as the separator instead of the base default.
            return Environment.NewLine;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            var bounds = Bounds;
            return DrawingUtils.GetRoundRectPath(bounds, Math.Min(bounds.Width, bounds.Height));
        }

        protected override DiagramNavigableField? GetFieldAtNormalized(Point location)
        {
            // A point inside the action area opens the entry action as a multi-line editable
            // field. Any other point falls through to the base lookup, such as the name.
            if (actionBounds.Contains(location))
            {
                return new DiagramNavigableField(this, null, "EntryAction", ModelElement.EntryAction, Rectangle.Round(actionBounds) ) { MultilineText = true };
            }
            return base.GetFieldAtNormalized(location);
        }

        public override bool SetField(DiagramNavigableField field, string? newValue, out Commands.Mementos.BasicMemento? dependantChangeMemento)
        {
            if (field.Name == "EntryAction")
            {
                ModelElement.EntryAction = newValue!;
                // Layout depends on whether the action is empty, so the halves and actionBounds
                // must be recalculated.
                InvalidateLayout();
                dependantChangeMemento = null;
                return true;
            }
            dependantChangeMemento = null;
            // The base class sets the out parameter itself. The null assignment on the line before
            // satisfies the compiler on this path.
            return base.SetField(field, newValue, out dependantChangeMemento);
        }

        protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
        {
            var bounds = GetMarginBounds();
            var circleCtr = DrawingUtils.GetCenterOfRectangle(bounds);

            var angle = GetAngleFromPerimeterPosition(perimeterPosition);
            // The border is treated as a circle centred in the margin bounds, with radius equal to
            // half the width. The perimeter position maps to an angle on that circle.
            return Point.Round(DrawingUtils.GetPointOnCircle(circleCtr, bounds.Width / 2, angle));
        }
    }
}
