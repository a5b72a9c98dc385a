/*
 * Derives from LayoutMaker with a Layout override whose body is empty.
 */
using ElleRen.Projecting;
using ElleRen.DiagramItems;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Layouts
{
    public class RectangleLayoutMaker : LayoutMaker
    {
       

        protected override void Layout()
        {
        }
    }
}
