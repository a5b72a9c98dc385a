/*
 * Declares the formatted-text change handler and the contract an auto-complete target must meet
 * for formatted text. The target supplies its text box, the index where completion starts, a
 * link-completion flag, the project, and key presses.
 */
using System;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.Projecting;
using System.Windows.Forms;

namespace ElleRen.Controls.FormattedTextEditor
{
	public delegate void FormattedTextChangedEventHandler(object sender, EventArgs e);

    public interface IFormattedTextAutoCompleteTarget : IAutoCompleteTarget
    {
        FormattedTextBox TextBox { get; }
        int AutoCompleteStartIndex { get; set; }
        bool LinkAutoComplete { get; set; }
        Project Project { get; set; }
        event KeyPressEventHandler KeyPress;
    }
}
