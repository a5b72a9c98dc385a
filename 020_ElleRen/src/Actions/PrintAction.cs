/*
 * Prints from the most recently activated window when it implements IPrintableForm, letting it
 * show its own print dialog; otherwise it opens the project-wide print form modally.
 */
using GarreTix.Common.Gui.Resizing;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Print;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class PrintAction : ApplicationAction
	{
		public PrintAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			// Without a project nothing is printed, not even from a printable window.
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				if (mainForm.LastActivatedForm is IPrintableForm)
				{
					(mainForm.LastActivatedForm as IPrintableForm).PrintDialog();
				}
				else
				{
					if (Context.Project != null)
					{
						PrintForm printForm = new PrintForm(Context.Project);
						printForm.ShowDialog(mainForm);
					}
				}
			}
		}
	}
}
