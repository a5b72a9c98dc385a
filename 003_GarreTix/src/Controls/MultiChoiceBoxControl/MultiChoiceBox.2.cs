/*
 * Declares the handler signature for events carrying ItemsEventArgs data.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.MultiChoiceBoxControl
{
	public delegate void ItemsEventHandler(object sender, ItemsEventArgs e);
}
