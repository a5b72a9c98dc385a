using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Puts the first nested element in the centre of the area and the others round it, as the
    /// circular layout puts them.
    /// </summary>
    public class RadialLayout : CircularLayout
    {
        public RadialLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            SizeF size = elements[0].Bounds.Size;
            elements[0].Bounds = new RectangleF(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
            if (elements.Count > 1)
                base.Arrange(elements.Skip(1).ToList(), area);
        }
    }
}
