/*
 * Declares the handler signature for events carrying ValueChangeArgs data.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.MultiValuePicker
{
	public delegate void ValueChangedHandler(object sender, ValueChangeArgs e);
}
