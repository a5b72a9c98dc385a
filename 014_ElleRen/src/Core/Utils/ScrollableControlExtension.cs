/*
 * Scrolls a ScrollableControl by adding a temporary child as the target of ScrollControlIntoView
 * and disposing it afterwards.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Utils {
public static class ScrollableControlExtension
{
	public static void ScrollToBottom(this ScrollableControl p)
	{
		Control c = new Control();
		c.Parent = p;
		c.Dock = DockStyle.Bottom;

		using (c) {
			p.ScrollControlIntoView(c);

			c.Parent = null;
		}
	}

	public static void ScrollDown(this ScrollableControl p, int pos)
	{
		using (Control c = new Control()) {
			c.Parent = p;
			c.Height = 1;
			// The one-pixel target sits pos pixels below the visible client area, so bringing it
			// into view moves the view down.
			c.Top = p.ClientSize.Height + pos;

			p.ScrollControlIntoView(c);
		}
	}

	public static void ScrollUp(this ScrollableControl p, int pos)
	{
		Control c = new Control();
		c.Parent = p;
		c.Height = 1;
		c.Top = -pos;

		using (c) {
			p.ScrollControlIntoView(c);
		}
	}
}
}
