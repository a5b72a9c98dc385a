using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Places the centres of the shapes evenly on a circle, the first at the top and the others
    /// clockwise; the circle is large enough for the shapes to keep 20 apart along it.
    /// </summary>
    public class CircleLayoutMaker : LayoutMaker
    {
        protected override void Layout()
        {
            List<IConcreteDiagramElement> items = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            if (items.Count == 0) return;
            float maxSize = items.Max(x => Math.Max(x.Bounds.Width, x.Bounds.Height));
            PlaceOnCircle(items, GetCircleRadius(items), new PointF(TargetArea.X, TargetArea.Y), maxSize);
        }

        /// <summary>The radius at which the shapes, each taken as its larger side plus 20, go round once.</summary>
        protected static float GetCircleRadius(List<IConcreteDiagramElement> items)
        {
            float perimeter = items.Sum(x => Math.Max(x.Bounds.Width, x.Bounds.Height) + 20);
            return Math.Max(100, perimeter / (2 * (float)Math.PI));
        }

        /// <summary>
        /// Puts the shapes on the circle of the radius whose bounding square, widened by
        /// margin on every side, has its top left corner at origin; returns the circle's centre.
        /// </summary>
        protected static PointF PlaceOnCircle(List<IConcreteDiagramElement> items, float radius, PointF origin, float margin)
        {
            var center = new PointF(origin.X + margin + radius, origin.Y + margin + radius);
            for (int i = 0; i < items.Count; i++)
            {
                double angle = 2 * Math.PI * i / items.Count - Math.PI / 2;
                SizeF size = items[i].Bounds.Size;
                items[i].Bounds = new RectangleF(
                    center.X + radius * (float)Math.Cos(angle) - size.Width / 2,
                    center.Y + radius * (float)Math.Sin(angle) - size.Height / 2,
                    size.Width, size.Height);
            }
            return center;
        }
    }
}
