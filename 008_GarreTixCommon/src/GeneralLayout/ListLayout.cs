/*
 * Places each visible item in a cell as wide as the bounds minus twice the left padding and
 * RowHeight tall, stepping down by RowHeight plus RowOffset for each new row.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Common.GeneralLayout
{
	// Layout where all items are listed under each other
	public class ListLayout : Layout
	{
		public int RowHeight
		{
			get;
			set;
		}

		public int RowOffset
		{
			get;
			set;
		}

		public override void Calculate(Rectangle bounds, IEnumerable<IGeneralLayoutItem> items)
		{
			int columnOffset = Padding.Left;
			int columnStart = Padding.Top;
			int cellWidth = bounds.Width - columnOffset * 2;
			int cellHeight = RowHeight;

			int currentX = bounds.X;
			int currentY = bounds.Y;
			
			foreach (IGeneralLayoutItem item in items)
			{
				if (!item.Visible)
				{
					continue;
				}
				Rectangle itemBounds = new Rectangle(currentX, currentY, cellWidth, cellHeight);
				item.Bounds = itemBounds;
				item.CalculateInternalLayout(itemBounds.Size);
				
				currentX += cellWidth + columnOffset;
				// Wraps when another cell would pass the right padding; with bounds at X 0, width
				// 200 and left padding 10, cells are 180 wide, so after one item X is 190 and the
				// next item starts a new row.
				if (currentX + cellWidth > bounds.Width - Padding.Right)
				{
					currentX = columnOffset;
					currentY += cellHeight + RowOffset;
				}
			}
		}
	}
}
