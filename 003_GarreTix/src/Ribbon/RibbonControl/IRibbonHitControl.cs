/*
 * A ribbon element that hit-tests a point and can be clicked.
 */
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IRibbonHitControl
	{
		bool Contains(Point location);
		void PerformClick();
	}
}
