/*
 * Shows the resource editor for the project and, on OK, builds a command that adds the edited
 * resource item to the context folder, creating the folder if needed. Cancelling returns null, so
 * no command is built.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using GarreTix.Common.Commands;
using ElleRen.Dialogs.ResourceEditor;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Project
{
    public class AddResourceItemAction : CommandBuilderAction
    {
        public AddResourceItemAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            using (ResourceEditorForm form = new ResourceEditorForm(this.Context.Project))
            {
                form.Owner = this.Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The folder is fetched or created only after OK, so cancelling never calls
                    // GetOrCreateContextFolder.
                    Folder folder = this.Context.Processor.GetOrCreateContextFolder();
                    return new AddResourceItemCommand(folder, form.Result);
                }
                return null;
            }
        }
    }
}
