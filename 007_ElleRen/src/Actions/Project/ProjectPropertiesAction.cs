/*
 * Activates an open project properties window or opens a new one as an MDI child for the current
 * project. The search matches by form type only, so any open ProjectForm is activated, whichever
 * project it was created with.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Forms.AdvancedFiltering;
using ElleRen.Forms.ProjectManagement;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class ProjectPropertiesAction : ApplicationAction
    {
        public ProjectPropertiesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            if (!mainForm.FindAndActivateMdiChild(typeof(ProjectForm)))
            {
                ProjectForm form = new ProjectForm(mainForm, this.Context.Project);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
