/*
 * Opens the project documentation window as an MDI child of the main form. Each run creates a new
 * window.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.ProjectDocumenting;

    public class ProjectDocumentationAction : ApplicationAction
    {
        public ProjectDocumentationAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            // The window gets the main form as well as the project, and its MDI parent is set
            // before it is shown.
            var form = new DocumentationForm(mainFormFrame, base.Context.Project) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
