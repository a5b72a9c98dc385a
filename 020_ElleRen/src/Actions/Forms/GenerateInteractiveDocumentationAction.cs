/*
 * Opens the interactive documentation dialog for the current project as a modal window. Its dialog
 * result is not read, so nothing else follows once it closes.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Dialogs.Generating.InteractiveDocumentation;

    public class GenerateInteractiveDocumentationAction : ApplicationAction
    {
        public GenerateInteractiveDocumentationAction(CommandContext context)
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
