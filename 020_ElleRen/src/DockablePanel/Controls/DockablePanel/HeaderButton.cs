/*
 * Holds one header button's pixel bounds within the header, its wrapped panel and its checked
 * state.
 */
using System.Drawing;

namespace DockablePanel.Controls.DockablePanel
{
	public class HeaderButton
	{
		public Rectangle Bounds
		{
			get;
			set;
		}

        public DockingWrappedPanel Panel
		{
			get;
			set;
		}

		public bool Checked
		{
			get;
			set;
		}

        public HeaderButton(DockingWrappedPanel panel)
		{
            Panel = panel;
		}
	}
}
