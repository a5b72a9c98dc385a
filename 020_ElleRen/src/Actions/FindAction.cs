/*
 * Shows the find or replace window, keeping a single instance on the main form and reusing it
 * while it is still open.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Searching;
namespace ElleRen.Actions
{
	public class FindAction : ApplicationAction
	{
		private bool replace;
		public FindAction(CommandContext context, bool replace)
			: base(context)
		{
			this.replace = replace;
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				FindForm findForm = mainForm.FindForm;
				// A closed modeless form is disposed, so a new one is built from the current
				// folder and diagram.
				if (findForm == null || findForm.IsDisposed)
				{
					findForm = new FindForm(mainForm, Context.Project, Context.Processor.ContextFolder, Context.Processor.ContextDiagram, replace);
					findForm.Show(mainForm);
				}
				else
				{
					findForm.IsReplaceMode = replace;
					findForm.Activate();
				}
				mainForm.FindForm = findForm;
			}
		}
	}
}
