/*
 * Navigates the processor to the project's folder with the id given at construction; the id is
 * looked up when the action runs, not when it is built.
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
