/*
 * Event data for ribbon events: a gallery item, or the ribbon item clicked in a drop-down menu, as
 * DropDownMenuPanel passes it.
 */
namespace GarreTix.Ribbon.RibbonControl
{
	using System;


	/// <summary>
	/// Read-only after construction; identifies the gallery item involved.
	/// </summary>
	public class ItemEventArgs : EventArgs
	{
		private IRibbonGalleryItem item;

		public IRibbonGalleryItem Item
		{
			get
			{
				return item;
			}
		}

		public ItemEventArgs(IRibbonGalleryItem item)
		{
			this.item = item;
		}
	}

	public class MenuItemEventArgs : EventArgs
	{
		public RibbonItem Item
		{
			get;
			// The private setter leaves the constructor as the only place the item is set.
			private set;
		}

		public MenuItemEventArgs(RibbonItem item)
		{
			Item = item;
		}
	}
}
