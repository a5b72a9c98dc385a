/*
 * Handler signature for line width changes, carrying LineWidthChangeArgs to subscribers.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.LineWidthMenu
{
	public delegate void LineWidthChangedHandler(object sender, LineWidthChangeArgs e);
}
