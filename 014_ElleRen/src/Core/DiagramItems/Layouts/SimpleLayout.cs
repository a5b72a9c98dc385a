using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>Leaves the nested elements where the user puts them.</summary>
    public class SimpleLayout : ContainerLayout
    {
        public SimpleLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
        }
    }
}
