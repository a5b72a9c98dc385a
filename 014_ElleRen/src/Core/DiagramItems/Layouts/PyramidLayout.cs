using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Stacks the levels of a pyramid from top to bottom, each the area's full width and an equal
    /// share of its height. With OverlapElements each level reaches up to the top of the pyramid, so
    /// that the levels lie over one another.
    /// </summary>
    public class PyramidLayout : ContainerLayout
    {
        public PyramidLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public bool OverlapElements { get; set; }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            float height = area.Height / elements.Count;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Bounds = OverlapElements
                    ? new RectangleF(area.X, area.Y, area.Width, height * (i + 1))
                    : new RectangleF(area.X, area.Y + height * i, area.Width, height);
            }
        }
    }
}
