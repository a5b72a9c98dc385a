/*
 * Opens the documentation generation dialog for the current project as a modal window. Its dialog
 * result is not read, so the action ends once the dialog closes.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Dialogs.Generating.Documentation;

    public class GenerateDocumentationAction : ApplicationAction
    {
        public GenerateDocumentationAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = new DocumentationForm(this.Context.Project);

            form.ShowDialog();
        }
    }
}
