/*
 * Activates an open team management window for project data, or opens a new MDI child bound to the
 * project's management data. The search requires non-global data, so a global team window is never
 * reused for the project.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Forms;
using ElleRen.ProjectManagement.Data;
using ElleRen.ProjectManagement;
using ElleRen.Forms.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class TeamsAction : ApplicationAction
    {
        public TeamsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            if (!mainForm.FindAndActivateMdiChild(x => (x as TeamManagementForm) != null && !((TeamManagementForm)x).Data.IsGlobal))
            {
                TeamManagementForm form = new TeamManagementForm(mainForm, this.Context.Project.ManagementData);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
