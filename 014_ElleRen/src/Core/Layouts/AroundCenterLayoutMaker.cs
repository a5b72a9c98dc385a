/*
 * Puts the shape with the most relationships in the centre and spaces the other non-relation
 * shapes on a ring around it, using the base layout's circle helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Puts the shape with the most relationships in the middle and the others on a circle around
    /// it.
    /// </summary>
    public class AroundCenterLayoutMaker : CircleLayoutMaker
    {
        protected override void Layout()
        {
            List<IConcreteDiagramElement> items = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            if (items.Count == 0) return;
            // On a tie the first such shape in diagram order wins, because the sort is stable.
            IConcreteDiagramElement centerItem = items.OrderByDescending(x => x.Relationships.Count).First();
            items.Remove(centerItem);

            float centerSize = Math.Max(centerItem.Bounds.Width, centerItem.Bounds.Height);
            float maxSize = items.Count == 0 ? 0 : items.Max(x => Math.Max(x.Bounds.Width, x.Bounds.Height));
            // The radius also keeps the centre shape and the largest ring shape 40 apart: a centre
            // 100 wide and ring shapes up to 80 give at least 50 + 40 + 40 = 130.
            float radius = Math.Max(GetCircleRadius(items), centerSize / 2 + maxSize / 2 + 40);
            PointF center = PlaceOnCircle(items, radius, new PointF(TargetArea.X, TargetArea.Y), maxSize);

            SizeF size = centerItem.Bounds.Size;
            centerItem.Bounds = new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
        }
    }
}
