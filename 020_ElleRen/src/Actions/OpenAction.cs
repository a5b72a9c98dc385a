/*
 * Lets the shared project helper open a project for the main form; nothing happens when the main
 * form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class OpenAction : ApplicationAction
	{
		public OpenAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				ProjectHelper.OpenProject(mainForm);
			}
		}
	}
}
