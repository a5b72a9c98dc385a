/*
 * Starts a new project through the shared project helper, which receives the main form; other
 * kinds of main form are ignored.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class NewProjectAction : ApplicationAction
	{
		public NewProjectAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				ProjectHelper.NewProject(mainForm);
			}
		}
	}
}
