/*
 * Handler signature for line cap changes, carrying LineCapChangeArgs to subscribers.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.LineCapMenu
{
	public delegate void LineCapChangedHandler(object sender, LineCapChangeArgs e);
}
