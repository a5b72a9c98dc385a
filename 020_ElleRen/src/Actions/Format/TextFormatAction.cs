/*
 * Opens a text format dialog prefilled with the selected text and its current style, and applies
 * the confirmed style through the text editor.
 */
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox.Dialogs;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Format text.
    /// </summary>
    public class TextFormatAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TextFormatAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            var textEditor = Context.TextEditor;
            
            // Without a text editor in context, the action does nothing.
            if (textEditor != null)
            {
                TextStyle textStyle = textEditor.GetSelectedStyle();
                // The dialog receives the plain Text of the selection together with the style read
                // just before.
                TextFormatForm form = new TextFormatForm(textEditor.GetSelectedText().Text, textStyle);

                if (form.ShowDialog(textEditor.ParentForm) == DialogResult.OK)
                {
                    textEditor.SetTextStyle(form.Result);
                }
            }
        }
    }
}
