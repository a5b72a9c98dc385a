/*
 * Execute first lets the memento base class do its work, then sorts the elements along one axis
 * and moves only the inner ones. Two paths are used: equal gaps, which need the summed sizes, or
 * equal steps between anchor edges, where GetAnchor picks the edge. Start, End and Size read one
 * RectangleF along the axis that IsHorizontal picks, and MoveTo changes only that coordinate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Distributes elements horizontally or vertically: the first and the last (by their place
    /// along the axis) stay, the others are moved so that the spaces between the elements, or their
    /// left, centre or right edges (top, centre or bottom), stand at equal distances. Undo puts the
    /// elements back through their mementos.
    /// </summary>
    public class DistributeCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand, ILayoutCommand
    {
        private readonly DistributeType distributeType;

        public DistributeType DistributeType
        {
            get { return distributeType; }
        }

        public DistributeCommand(List<IConcreteDiagramElement> items, DistributeType distributeType) : base(items)
        {
            this.distributeType = distributeType;
        }

        private bool IsHorizontal
        {
            // Relies on the order of DistributeType: every value up to HorizontalRight counts as
            // horizontal, and every later one as vertical.
            get { return distributeType <= DistributeType.HorizontalRight; }
        }

        public override Command Execute()
        {
            base.Execute();

            List<IConcreteDiagramElement> items = Items.Items.OrderBy(x => Start(x.Bounds)).ToList();
            // With fewer than three elements there is no inner element to move, because the first
            // and the last never move.
            if (items.Count < 3)
                return this;

            IConcreteDiagramElement first = items[0];
            IConcreteDiagramElement last = items[items.Count - 1];
            if (distributeType == DistributeType.HorizontalSameSpaces || distributeType == DistributeType.VerticalSameSpaces)
            {
                // Example: elements at 0 (width 10), 30 (width 10) and 100 (width 20) give (120 -
                // 0 - 40) / 2 = 40, so the middle element moves to 10 + 40 = 50. If the elements
                // are wider than the span, the gap is negative and they overlap.
                float space = (End(last.Bounds) - Start(first.Bounds) - items.Sum(x => Size(x.Bounds))) / (items.Count - 1);
                float position = End(first.Bounds) + space;
                for (int i = 1; i < items.Count - 1; i++)
                {
                    MoveTo(items[i], position);
                    position += Size(items[i].Bounds) + space;
                }
            }
            else
            {
                Func<RectangleF, float> anchor = GetAnchor();
                // The elements are sorted again by their anchor, because with unequal sizes the
                // order by start edge can differ from the order by right or centre edge.
                items = items.OrderBy(x => anchor(x.Bounds)).ToList();
                float from = anchor(items[0].Bounds);
                float step = (anchor(items[items.Count - 1].Bounds) - from) / (items.Count - 1);
                for (int i = 1; i < items.Count - 1; i++)
                    MoveTo(items[i], Start(items[i].Bounds) + from + step * i - anchor(items[i].Bounds));
            }

            return this;
        }

        private Func<RectangleF, float> GetAnchor()
        {
            switch (distributeType)
            {
                case DistributeType.HorizontalCenter:
                case DistributeType.VerticalCenter:
                    return x => Start(x) + Size(x) / 2;
                case DistributeType.HorizontalRight:
                case DistributeType.VerticalBottom:
                    return End;
                default:
                    // Any other type anchors on the start edge, the left or the top.
                    return Start;
            }
        }

        private float Start(RectangleF bounds)
        {
            return IsHorizontal ? bounds.Left : bounds.Top;
        }

        private float End(RectangleF bounds)
        {
            return IsHorizontal ? bounds.Right : bounds.Bottom;
        }

        private float Size(RectangleF bounds)
        {
            return IsHorizontal ? bounds.Width : bounds.Height;
        }

        private void MoveTo(IConcreteDiagramElement item, float start)
        {
            RectangleF bounds = item.Bounds;
            // The size and the other coordinate stay as they were, so only the position along the
            // axis changes.
            item.Bounds = IsHorizontal
                ? new RectangleF(start, bounds.Y, bounds.Width, bounds.Height)
                : new RectangleF(bounds.X, start, bounds.Width, bounds.Height);
        }
    }
}
