using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    /// <summary>
    /// A timing lifeline drawn as a state timeline: the name at the left, one row per state, and a
    /// line that steps to the row of each event's state for the event's duration.
    /// </summary>
    [Serializable]
    public class ConcreteUmlStateLifeline : ConcreteEntity
    {
        protected ConcreteUmlStateLifeline() { }

        public ConcreteUmlStateLifeline(UmlTimingLifeline lifeline) : base(lifeline) { }

        public ConcreteUmlStateLifeline(UmlTimingLifeline lifeline, RectangleF bounds) : base(lifeline, bounds) { }

        public UmlTimingLifeline Lifeline => (UmlTimingLifeline)ModelElement;

        public override void SaveDetails(SimXmlWriter xw) { }

        /// <summary>The left column that holds the lifeline's name.</summary>
        protected RectangleF GetNameColumn()
        {
            return new RectangleF(Bounds.X, Bounds.Y, Math.Min(100, Bounds.Width / 4), Bounds.Height);
        }

        /// <summary>The events in time order, each with its start and its end in the timeline's units.</summary>
        protected List<(UmlTimingEvent Event, float Start, float End)> GetTimedEvents()
        {
            return Lifeline.Events.OrderBy(x => x.Key).Select(x => (x.Value, (float)x.Key, x.Key + x.Value.Duration)).ToList();
        }

        /// <summary>The x of a time within the timeline area, the last event's end at its right.</summary>
        protected static float GetX(RectangleF area, float time, float totalTime)
        {
            return totalTime <= 0 ? area.Left : area.Left + area.Width * time / totalTime;
        }

        /// <summary>Draws the box and the name column; gives the column.</summary>
        protected RectangleF DrawFrame(DiagramDrawer drawer, ItemStyle style)
        {
            RectangleF nameColumn = GetNameColumn();
            drawer.DrawRectangleBackground(style, Bounds);
            drawer.DrawRectangleBorder(style, Bounds);
            drawer.DrawLine(style, new PointF(nameColumn.Right, Bounds.Top), new PointF(nameColumn.Right, Bounds.Bottom));
            drawer.DrawString(Name, style.NameStyle, nameColumn);
            return nameColumn;
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF nameColumn = DrawFrame(drawer, style);

            var states = Lifeline.States;
            if (states.Count == 0)
                return;
            float labelWidth = Math.Min(80, (Bounds.Right - nameColumn.Right) / 3);
            float rowHeight = Bounds.Height / states.Count;
            for (int i = 0; i < states.Count; i++)
                drawer.DrawString(states[i].Name, style.TextStyle, new RectangleF(nameColumn.Right + 2, Bounds.Top + i * rowHeight, labelWidth - 4, rowHeight));

            RectangleF area = RectangleF.FromLTRB(nameColumn.Right + labelWidth, Bounds.Top, Bounds.Right - 5, Bounds.Bottom);
            var events = GetTimedEvents();
            float total = events.Count == 0 ? 0 : events.Max(x => x.End);
            var points = new List<PointF>();
            foreach (var timed in events)
            {
                int row = Math.Max(0, states.IndexOf(timed.Event.State));
                float y = Bounds.Top + (row + 0.5f) * rowHeight;
                points.Add(new PointF(GetX(area, timed.Start, total), y));
                points.Add(new PointF(GetX(area, timed.End, total), y));
            }
            if (points.Count > 1)
                drawer.DrawLines(style, points.ToArray());
        }
    }
}
