/*
 * Pastes the clipboard into the focused visible text control of the main application form or,
 * failing that, through the processor's own paste. TextBox and RichTextBox use their built-in
 * Paste, and a ComboBox receives the clipboard text as its selected text; each of these returns
 * early. Any other control, no focused control or no main form falls through to Processor.Paste.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    public class PasteAction : ApplicationAction
    {
        public PasteAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            if (Context.Processor.MainApplicationForm != null)
            {
                Control focusedControl = Context.Processor.MainApplicationForm.GetFocusedControl();

                if (focusedControl != null && focusedControl.Visible)
                {
                    // Paste is called here, to paste into text box focused in non-active form. 
                    // For ex. if the text box is in docked Properties pane.

                    if (focusedControl is TextBox textBox)
                    {
                        textBox.Paste();
                        return;
                    }
                    if (focusedControl is ComboBox comboBox)
                    {
                        // ComboBox has no Paste method, so its selected text is replaced with the
                        // clipboard's text instead.
                        comboBox.SelectedText = Clipboard.GetText();
                        return;
                    }
                    if (focusedControl is RichTextBox richTextBox)
                    {
                        richTextBox.Paste();
                        return;
                    }
                }
            }

            Context.Processor.Paste();
        }
    }
}
