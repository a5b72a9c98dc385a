using GarreTix.Common;
using System.Windows.Forms;

namespace GarreTix.Controls.ThemedControls
{
	/// <summary>
	/// DropDown permits typed text; DropDownList restricts the value to the listed items.
	/// </summary>
	public enum ComboBoxKind
	{
		DropDown,
		DropDownList
	}
}
