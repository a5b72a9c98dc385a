/*
 * Pastes into a visible focused TextBox or RichTextBox; in every other case, including when there
 * is no main form, the paste goes to the command processor.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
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
					if (focusedControl is TextBox)
					{
						((TextBox)focusedControl).Paste();
						// Returning here keeps the processor paste from also running.
						return;
					}
					if (focusedControl is RichTextBox)
					{
						((RichTextBox)focusedControl).Paste();
						return;
					}
				}
			}
			Context.Processor.Paste();
		}
	}
}
