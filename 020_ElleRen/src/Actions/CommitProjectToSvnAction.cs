/*
 * Saves the open project and commits its file to Subversion, but only when saving succeeds.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Svn;
namespace ElleRen.Actions
{
	public class CommitProjectToSvnAction : ApplicationAction
	{
		public CommitProjectToSvnAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm.Save())
			{
				// The client is disposed when the commit returns or throws.
				using (SimSvnClient client = new SimSvnClient(mainForm, Context.Project.Filename))
				{
					client.Commit();
				}
			}
		}
	}
}
