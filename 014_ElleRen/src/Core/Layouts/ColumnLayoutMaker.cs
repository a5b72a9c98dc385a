using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Places shapes top to bottom, 10 apart, from the target area's corner, and starts a new
    /// column to the right of the widest shape once y passes 800; the turn of RowLayoutMaker.
    /// </summary>
    public class ColumnLayoutMaker : LayoutMaker
    {
        protected override void Layout()
        {
            const float gap = 10, limit = 800;
            float x = TargetArea.X, y = TargetArea.Y, width = 10;

            // Relations are left out; their positions follow their end items.
            List<IConcreteDiagramElement> items = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            foreach (IConcreteDiagramElement item in items)
            {
                item.Bounds = new RectangleF(x, y, item.Bounds.Width, item.Bounds.Height);
                width = System.Math.Max(width, item.Bounds.Width);
                y += item.Bounds.Height + gap;
                if (y - TargetArea.Y > limit)
                {
                    x += width + gap;
                    y = TargetArea.Y;
                    width = 10;
                }
            }
        }
    }
}
