using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Places the centres of the shapes along a spiral that winds out clockwise from the first
    /// shape: each further shape is one step of its size along it, and each turn lies the largest
    /// shape plus 20 further out than the last.
    /// </summary>
    public class SpiralLayoutMaker : LayoutMaker
    {
        protected override void Layout()
        {
            List<IConcreteDiagramElement> items = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            if (items.Count == 0) return;
            float maxSize = items.Max(x => Math.Max(x.Bounds.Width, x.Bounds.Height));
            float spacing = maxSize + 20;
            // Radius grows by spacing per turn: r = spacing * angle / (2 pi).
            float growth = spacing / (2 * (float)Math.PI);
            float extent = spacing * (float)Math.Sqrt(items.Count) + maxSize;
            var center = new PointF(TargetArea.X + extent, TargetArea.Y + extent);

            double angle = 0;
            foreach (IConcreteDiagramElement item in items)
            {
                float radius = growth * (float)angle;
                SizeF size = item.Bounds.Size;
                item.Bounds = new RectangleF(
                    center.X + radius * (float)Math.Cos(angle) - size.Width / 2,
                    center.Y + radius * (float)Math.Sin(angle) - size.Height / 2,
                    size.Width, size.Height);
                // The next centre lies about one spacing further along the curve.
                angle += angle == 0 ? 2 * Math.PI : spacing / Math.Max(radius, growth);
            }
        }
    }
}
