/*
 * Runs the main form's save-as flow when a project is open and the main form is a MainForm;
 * otherwise it does nothing.
 */
using ElleRen.Core.CommandProcessing;
namespace ElleRen.Actions
{
	public class SaveAsAction : ApplicationAction
	{
		public SaveAsAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				mainForm.SaveAs();
			}
		}
	}
}
