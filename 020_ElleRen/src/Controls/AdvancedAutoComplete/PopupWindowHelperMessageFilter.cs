using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.AdvancedAutoComplete
{
	/// <summary>
	/// Hides a popup form that is shown without activation when a mouse button is pressed outside
	/// it and outside its owner control, as Escape does; it leaves the application's filters once
	/// the popup is disposed.
	/// </summary>
	public class PopupWindowHelperMessageFilter : IMessageFilter
	{
		const int WM_LBUTTONDOWN = 0x0201,
			WM_RBUTTONDOWN = 0x0204,
			WM_MBUTTONDOWN = 0x0207,
			WM_NCLBUTTONDOWN = 0x00A1,
			WM_NCRBUTTONDOWN = 0x00A4,
			WM_NCMBUTTONDOWN = 0x00A7;

		private readonly Form popup;
		private readonly Control owner;

		public PopupWindowHelperMessageFilter(Form popup, Control owner)
		{
			this.popup = popup;
			this.owner = owner;
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (popup.IsDisposed)
			{
				Application.RemoveMessageFilter(this);
				return false;
			}

			if (popup.Visible && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN
				|| m.Msg == WM_NCLBUTTONDOWN || m.Msg == WM_NCRBUTTONDOWN || m.Msg == WM_NCMBUTTONDOWN))
			{
				Point mouse = Cursor.Position;
				bool onOwner = owner != null && !owner.IsDisposed && owner.RectangleToScreen(owner.ClientRectangle).Contains(mouse);
				if (!popup.Bounds.Contains(mouse) && !onOwner)
				{
					popup.Hide();
				}
			}

			// The click itself goes on to the window it was meant for.
			return false;
		}
	}
}
