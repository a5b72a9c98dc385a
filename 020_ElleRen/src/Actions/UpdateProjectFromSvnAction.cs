/*
 * Saves the open project and, when saving succeeds, opens a Subversion client on its file, which
 * decides from its working-copy check whether to update; the client is disposed afterwards.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Svn;
namespace ElleRen.Actions
{
	public class UpdateProjectFromSvnAction : ApplicationAction
	{
		public UpdateProjectFromSvnAction(CommandContext context)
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
				using (SimSvnClient client = new SimSvnClient(mainForm, Context.Project.Filename))
				{
					if (!client.IsWorkingCopy)
						client.Update();
				}
			}
		}
	}
}
