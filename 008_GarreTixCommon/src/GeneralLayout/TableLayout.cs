/*
 * Lays visible items out left to right in fixed CellSize cells separated by CellOffset, wrapping
 * to a new row when the next cell would pass the right padding, and stores how many cells fit
 * across in ItemsPerRow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Common.GeneralLayout
{
	public class TableLayout : Layout
	{
		public Size CellSize
		{
			get;
			set;
		}

		public Size CellOffset
		{
			get;
			set;
		}

		public int ItemsPerRow
		{
			get;
			set;
		}

		public override void Calculate(Rectangle bounds, IEnumerable<IGeneralLayoutItem> items)
		{
			int columnOffset = Padding.Left;
			int columnStart = Padding.Top;
			int cellWidth = CellSize.Width;
			int cellHeight = CellSize.Height;
			
			int currentX = bounds.X;
			int currentY = bounds.Y;

			// For example, width 300, horizontal padding 20, cell width 60 and offset width 10
			// give floor(280 / 70) = 4.
			ItemsPerRow = (int)Math.Floor((bounds.Width - Padding.Horizontal) / ((float)cellWidth + CellOffset.Width));
			
			foreach (IGeneralLayoutItem item in items)
			{
				if (!item.Visible)
				{
					continue;
				}
				Rectangle itemBounds = new Rectangle(currentX, currentY, cellWidth, cellHeight);
				item.Bounds = itemBounds;
				item.CalculateInternalLayout(itemBounds.Size);
				currentX += cellWidth + CellOffset.Width;
				if (currentX + cellWidth > bounds.Width - Padding.Right)
				{
					currentX = columnOffset;
					currentY += cellHeight + CellOffset.Height;
				}
			}
		}
	}
}
