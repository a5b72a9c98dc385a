/*
 * Contract for hit-testing a point and raising a click in code.
 */
using System.Drawing;

namespace Ribbon.RibbonControl
{
    public interface IRibbonHitControl
    {
        bool Contains(Point location);

        void PerformClick();
    }
}
