/*
 * Activates an open sprint management window for project data, or opens a new MDI child bound to
 * the project's management data. Windows showing global sprint data are excluded from the search,
 * so they never stand in for the project's window.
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
    public class SprintsAction : ApplicationAction
    {
        public SprintsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            if (!mainForm.FindAndActivateMdiChild(x => (x as SprintManagementForm) != null && !((SprintManagementForm)x).Data.IsGlobal))
            {
                SprintManagementForm form = new SprintManagementForm(mainForm, this.Context.Project.ManagementData);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
