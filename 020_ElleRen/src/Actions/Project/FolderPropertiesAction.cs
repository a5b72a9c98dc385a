/*
 * Opens the properties dialog for a folder: the first command argument when it holds a Folder,
 * otherwise the context folder.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs.Folders;

    public class FolderPropertiesAction : ApplicationAction
    {
        public FolderPropertiesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Folder selectedFolder = null;

            if (this.Context.Arguments.Count > 0)
            {
                // The as cast gives null when the argument's data is not a Folder, and then the
                // context folder is used.
                selectedFolder = this.Context.Arguments[0].Data as Folder;
            }

            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            var folder = selectedFolder ?? this.Context.ContextFolder;

            // When neither source gives a folder, no dialog opens.
            if (folder != null)
            {
                var propertiesForm = new FolderPropertiesForm(folder);

                propertiesForm.ShowDialog(mainFormFrame);
            }
        }
    }
}
