/*
 * Declares tab styles, layout preferences, a thumbnail contract for forms, and handler signatures
 * for tab button, tab closing and add events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Controls.TabSwitch
{
	public enum TabStyle
	{
		Tabs,
		Buttons
	}
	/// <summary>
	/// Values start at 1, so default(TabLayoutStyle) is 0, which matches neither name.
	/// </summary>
	public enum TabLayoutStyle
	{
		PreferMoreTabsOnScreen = 1,
		PreferFullNames = 2,
	}
    public interface IThumbnailForm
    {
        Image GetThumbnail();
        bool MaintainAspectRatio();
    }

    public delegate void TabButtonClickEventHandler(object sender, TabButtonEventArgs e);
	public delegate void TabClosingEventHandler(object sender, TabButtonEventArgs e);
    public delegate void AddButtonClickEventHandler(object sender, EventArgs e);
}
