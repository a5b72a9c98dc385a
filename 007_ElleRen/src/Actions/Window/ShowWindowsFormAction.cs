/*
 * Shows the windows dialog modally, owned by the main form, and disposes it once it closes.
 * Nothing happens if the main application form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Window
{
	public class ShowWindowsFormAction : ApplicationAction
	{
		public ShowWindowsFormAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				using (WindowsForm form = new WindowsForm(mainForm))
				{
					form.Owner = mainForm;
					form.ShowDialog(mainForm);
				}
			}
		}
	}
}
