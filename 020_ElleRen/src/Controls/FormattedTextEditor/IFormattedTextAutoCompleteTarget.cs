/*
 * Extends the auto-complete target with the formatted text box, the index where auto-completion
 * starts, a link auto-complete flag, the project, and a KeyPress event.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Controls.AdvancedAutoComplete;


namespace ElleRen.Controls.FormattedTextEditor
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
