/*
 * Base for layouts that assign Bounds to items; GetItemAt returns the first item, in enumeration
 * order, whose Bounds contain the point, or null, and it does not check Visible.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Common.GeneralLayout
{
	public abstract class Layout
	{
		public Padding Padding
		{
			get;
			set;
		}

		public abstract void Calculate(Rectangle bounds, IEnumerable<IGeneralLayoutItem> items);

		public static T GetItemAt<T>(IEnumerable<T> items, Point point) where T: class, IGeneralLayoutItem
		{
			foreach (T item in items)
			{
				Rectangle bounds = item.Bounds;
				if (bounds.Contains(point))
				{
					return item;
				}
			}

			return null;
		}
	}
}
