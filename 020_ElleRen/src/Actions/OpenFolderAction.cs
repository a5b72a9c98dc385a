/*
 * Navigates to the folder whose id was given at construction, looking it up in the current project
 * each time it runs.
 */
using ElleRen.Core.CommandProcessing;
namespace ElleRen.Actions
{
	public class OpenFolderAction : ApplicationAction
	{
		private string folderId;
		public OpenFolderAction(CommandContext context, string folderId)
			: base(context)
		{
			this.folderId = folderId;
		}
		protected override void PerformAction()
		{
			Context.Processor.Navigate(Context.Project.GetFolderById(folderId));
		}
	}
}
