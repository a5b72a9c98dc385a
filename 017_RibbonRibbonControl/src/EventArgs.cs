namespace Ribbon.RibbonControl
{
	using System;


	/// <summary>
	/// Carries the text item and its text value together.
	/// </summary>
	public class RibbonTextItemEventArgs : EventArgs
	{
		public IRibbonTextItem TextItem
		{
			get;
			private set;
		}

		public string Text
		{
			get;
			private set;
		}

		public RibbonTextItemEventArgs(IRibbonTextItem textItem, string text)
		{
			TextItem = textItem;
			Text = text;
		}
	}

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

	/// <summary>
	/// Result is an untyped object; handlers must know the expected type.
	/// </summary>
	public class CustomResultEventArgs : EventArgs
	{
		public object Result
		{
			get;
			private set;
		}

		public CustomResultEventArgs(object result)
		{
			Result = result;
		}
	}

	public class MenuItemEventArgs : EventArgs
	{
		public RibbonItem Item
		{
			get;
			private set;
		}

		public MenuItemEventArgs(RibbonItem item)
		{
			Item = item;
		}
	}
}
