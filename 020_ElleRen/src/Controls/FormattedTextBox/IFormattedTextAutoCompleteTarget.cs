/*
 * Extends the auto-complete target with its FormattedTextBox, an auto-complete start index, a link
 * flag, a Project and a KeyPress event.
 */
#region Usings

using System.Windows.Forms;
using ElleRen.Controls.AdvancedAutoComplete;
using ElleRen.Core.Projecting;

#endregion

namespace ElleRen.Controls.FormattedTextBox
{
	public interface IFormattedTextAutoCompleteTarget : IAutoCompleteTarget
	{
		FormattedTextBox TextBox { get; }
		int AutoCompleteStartIndex { get; set; }
		bool LinkAutoComplete { get; set; }
		Project Project { get; set; }
		event KeyPressEventHandler KeyPress;
	}

}
