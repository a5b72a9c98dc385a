/*
 * Carries one planned item with the Graphics surface and the rectangle it occupies, so that
 * PlannedItemPaint handlers can draw over the calendar's default rendering of that item row. All
 * three values can be replaced after construction.
 */
using System.Drawing;

namespace GarreTix.Controls.PlanningCalendarControl;

public class PlannedItemPaintEventArgs(PlannedItem item, Graphics graphics, Rectangle bounds) : EventArgs
{
	#region Fields

	private PlannedItem? item = item;

	private Graphics graphics = graphics;

	private Rectangle bounds = bounds;

	#endregion

	#region Properties

	public Rectangle Bounds
	{
		get
		{
			return bounds;
		}

		set
		{
			bounds = value;
		}
	}

	public Graphics Graphics
	{
		get
		{
			return graphics;
		}

		set
		{
			graphics = value;
		}
	}

	public PlannedItem? Item
	{
		get
		{
			return item;
		}

		set
		{
			item = value;
		}
	}

	#endregion
}
