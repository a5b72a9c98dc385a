/*
 * Closes the current project through the main form; nothing happens when the application's main
 * form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
namespace ElleRen.Actions
{
	public class CloseProjectAction : ApplicationAction
	{
		public CloseProjectAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				mainForm.CloseProject();
			}
		}
	}
}
