using System;
using System.Drawing;

namespace ElleRen.Controls.TabSwitch
{
	/// <summary>
	/// One tab of a tab switch: its title, the object it stands for (Tag), where it is drawn and
	/// the thumbnail shown in thumbnail mode.
	/// </summary>
	public class TabButton
	{
		public string Text { get; set; }
		public object Tag { get; set; }
		public Rectangle Bounds { get; set; }
		public Image Thumbnail { get; set; }
		/// <summary>
		/// Whether the thumbnail keeps its aspect ratio when drawn.
		/// </summary>
		public bool MaintainImageRatio { get; set; }

		public TabButton(string text, object tag)
		{
			Text = text;
			Tag = tag;
		}
	}

	/// <summary>
	/// The tab that a tab switch event concerns.
	/// </summary>
	public class TabButtonEventArgs : EventArgs
	{
		public TabButton Button { get; private set; }

		public TabButtonEventArgs(TabButton button)
		{
			Button = button;
		}
	}
}
