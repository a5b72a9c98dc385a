/*
 * Handler signature for element type changes, carrying ConversionSelectedArgs to subscribers.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.ElementTypeMenu
{
	public delegate void ElementTypeChangedHandler(object sender, ConversionSelectedArgs e);
}
