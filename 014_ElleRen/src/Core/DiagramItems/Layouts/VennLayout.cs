using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Lays the nested elements over one another as the sets of a Venn diagram: their centres
    /// stand evenly round the centre of the area, a third of the smallest element's side from it,
    /// so that each overlaps the others (two side by side, three as a triangle with its point
    /// down); the elements keep their sizes.
    /// </summary>
    public class VennLayout : ContainerLayout
    {
        public VennLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            float radius = elements.Count == 1 ? 0 : elements.Min(x => Math.Min(x.Bounds.Width, x.Bounds.Height)) / 3;
            PointF center = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);
            for (int i = 0; i < elements.Count; i++)
            {
                double angle = 2 * Math.PI * i / elements.Count - Math.PI / 2 - Math.PI / elements.Count;
                SizeF size = elements[i].Bounds.Size;
                float x = center.X + radius * (float)Math.Cos(angle) - size.Width / 2;
                float y = center.Y + radius * (float)Math.Sin(angle) - size.Height / 2;
                elements[i].Bounds = new RectangleF(new PointF(x, y), size);
            }
        }
    }
}
