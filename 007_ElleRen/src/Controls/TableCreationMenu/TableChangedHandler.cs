/*
 * Handler signature for table changes, carrying TableChangeArgs to subscribers.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.TableCreationMenu
{
	public delegate void TableChangedHandler(object sender, TableChangeArgs e);
}
