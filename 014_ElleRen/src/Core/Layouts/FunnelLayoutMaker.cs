using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Places the shapes in levels along the flow of their relationships: shapes that no
    /// relationship leads to come first, and every shape lies at least one level after each shape
    /// that leads to it. Levels are 60 apart; the shapes of a level lie 20 apart, centred on the
    /// middle line of the widest level.
    /// </summary>
    public abstract class FunnelLayoutMaker : LayoutMaker
    {
        private readonly bool vertical;

        protected FunnelLayoutMaker(bool vertical, LineStyle lineStyle)
            : base(lineStyle)
        {
            this.vertical = vertical;
        }

        protected override void Layout()
        {
            const float levelGap = 60, gap = 20;
            List<IConcreteDiagramElement> items = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            if (items.Count == 0) return;

            var level = items.ToDictionary(x => x, x => 0);
            var links = items.SelectMany(x => x.Relationships)
                .Where(r => r.FromItem != r.ToItem && r.FromItem != null && r.ToItem != null && level.ContainsKey(r.FromItem) && level.ContainsKey(r.ToItem))
                .Distinct().ToList();
            // At most one pass per shape: a cycle stops growing the levels there.
            for (int pass = 0; pass < items.Count; pass++)
            {
                bool changed = false;
                foreach (var link in links)
                {
                    if (level[link.ToItem] < level[link.FromItem] + 1)
                    {
                        level[link.ToItem] = level[link.FromItem] + 1;
                        changed = true;
                    }
                }
                if (!changed) break;
            }

            var levels = items.GroupBy(x => level[x]).OrderBy(g => g.Key).Select(g => g.ToList()).ToList();
            Func<IConcreteDiagramElement, float> along = x => vertical ? x.Bounds.Height : x.Bounds.Width;
            Func<IConcreteDiagramElement, float> across = x => vertical ? x.Bounds.Width : x.Bounds.Height;
            float middle = levels.Max(l => l.Sum(across) + gap * (l.Count - 1)) / 2;

            float position = 0;
            foreach (var shapes in levels)
            {
                float offset = middle - (shapes.Sum(across) + gap * (shapes.Count - 1)) / 2;
                foreach (var shape in shapes)
                {
                    SizeF size = shape.Bounds.Size;
                    shape.Bounds = vertical
                        ? new RectangleF(TargetArea.X + offset, TargetArea.Y + position, size.Width, size.Height)
                        : new RectangleF(TargetArea.X + position, TargetArea.Y + offset, size.Width, size.Height);
                    offset += across(shape) + gap;
                }
                position += shapes.Max(along) + levelGap;
            }
        }
    }

    /// <summary>The funnel from left to right.</summary>
    public class HorizontalFunnelLayoutMaker : FunnelLayoutMaker
    {
        public HorizontalFunnelLayoutMaker(LineStyle lineStyle = LineStyle.Default)
            : base(false, lineStyle)
        {
        }
    }

    /// <summary>The funnel from top to bottom.</summary>
    public class VerticalFunnelLayoutMaker : FunnelLayoutMaker
    {
        public VerticalFunnelLayoutMaker(LineStyle lineStyle = LineStyle.Default)
            : base(true, lineStyle)
        {
        }
    }
}
