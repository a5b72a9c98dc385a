/*
 * Opens project documentation in a new non-modal MDI child of the main window for the current
 * project. No existing documentation window is looked up, so every run adds another window.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.ProjectDocumenting;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class ProjectDocumentationAction : ApplicationAction
    {
        public ProjectDocumentationAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;

            DocumentationForm form = new DocumentationForm(mainForm, this.Context.Project);
            form.MdiParent = mainForm;
            form.Show();
        }
    }
}
