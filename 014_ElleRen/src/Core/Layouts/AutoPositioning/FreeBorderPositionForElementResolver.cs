using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.AutoPositioning
{
    /// <summary>
    /// Picks a free perimeter position on a shape's border for a new border element (a pin, a
    /// port, a parameter node): the positions of the border elements it holds are taken.
    /// </summary>
    public class FreeBorderPositionForElementResolver : FreeBorderPositionResolver
    {
        protected override List<double> GetUsedPositions(IConcreteDiagramElement item)
        {
            return item.NestedElements.OfType<ConcreteBorderElement>()
                .Select(element => item.GetPerimeterPosition(new PointF(element.Bounds.X + element.Bounds.Width / 2, element.Bounds.Y + element.Bounds.Height / 2)))
                .ToList();
        }
    }
}
