using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Puts the centres of the nested elements evenly on the ellipse that fits the area less the
    /// largest element, the first at the top and the others clockwise.
    /// </summary>
    public class CircularLayout : ContainerLayout
    {
        public CircularLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            float maxWidth = 0, maxHeight = 0;
            foreach (var element in elements)
            {
                maxWidth = Math.Max(maxWidth, element.Bounds.Width);
                maxHeight = Math.Max(maxHeight, element.Bounds.Height);
            }
            float radiusX = Math.Max(0, (area.Width - maxWidth) / 2);
            float radiusY = Math.Max(0, (area.Height - maxHeight) / 2);
            PointF center = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);

            for (int i = 0; i < elements.Count; i++)
            {
                double angle = 2 * Math.PI * i / elements.Count - Math.PI / 2;
                SizeF size = elements[i].Bounds.Size;
                float x = center.X + radiusX * (float)Math.Cos(angle) - size.Width / 2;
                float y = center.Y + radiusY * (float)Math.Sin(angle) - size.Height / 2;
                elements[i].Bounds = new RectangleF(new PointF(x, y), size);
            }
        }
    }
}
