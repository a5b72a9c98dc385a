/*
 * Draws a timing lifeline as a row of hexagons, one per event, laid along one time axis. It reuses
 * the state lifeline's frame, event ordering and time-to-x mapping. Only the area to the right of
 * the name column is drawn differently.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    /// <summary>
    /// A timing lifeline drawn as a value timeline: the name at the left and, for each event, a
    /// hexagon as long as the event's duration holding the name of its state (value).
    /// </summary>
    [Serializable]
    public class ConcreteUmlValueLifeline : ConcreteUmlStateLifeline
    {
        protected ConcreteUmlValueLifeline() { }

        public ConcreteUmlValueLifeline(UmlTimingLifeline lifeline) : base(lifeline) { }

        public ConcreteUmlValueLifeline(UmlTimingLifeline lifeline, RectangleF bounds) : base(lifeline, bounds) { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF nameColumn = DrawFrame(drawer, style);

            // The area is inset 5 at each side and a quarter of the height at top and bottom, so
            // the hexagons fill the middle half. For example, a top of 0 and a height of 40 give
            // an area from 10 to 30.
            RectangleF area = RectangleF.FromLTRB(nameColumn.Right + 5, Bounds.Top + Bounds.Height / 4, Bounds.Right - 5, Bounds.Bottom - Bounds.Height / 4);
            var events = GetTimedEvents();
            // The latest event end sets the full width. With no events the total is 0 and the loop
            // draws nothing.
            float total = events.Count == 0 ? 0 : events.Max(x => x.End);
            float middle = area.Top + area.Height / 2;
            foreach (var timed in events)
            {
                float left = GetX(area, timed.Start, total), right = GetX(area, timed.End, total);
                // The pointed ends are 5 deep, but never more than half the segment, so the points
                // cannot cross. A segment 6 wide gets a cap of 3, and its flat top and bottom
                // shrink to nothing.
                float cap = Math.Min(5, (right - left) / 2);
                PointF[] hexagon =
                {
                    new PointF(left, middle), new PointF(left + cap, area.Top), new PointF(right - cap, area.Top),
                    new PointF(right, middle), new PointF(right - cap, area.Bottom), new PointF(left + cap, area.Bottom)
                };
                RectangleF segment = RectangleF.FromLTRB(left, area.Top, right, area.Bottom);
                drawer.DrawPolygonBorder(style, hexagon, segment);
                // The text is kept between the points. An event with no state shows empty text.
                drawer.DrawString(timed.Event.State?.Name ?? "", style.TextStyle, RectangleF.FromLTRB(left + cap, area.Top, right - cap, area.Bottom));
            }
        }
    }
}
