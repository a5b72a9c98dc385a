/*
 * Activates the open task management window for the project's data, or opens a new MDI child over
 * the project's management data. A task window showing global data does not match, so the project
 * window is opened even while a global one is open.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Forms;
using ElleRen.ProjectManagement.Data;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class TasksAction : ApplicationAction
    {
        public TasksAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            if (!mainForm.FindAndActivateMdiChild(x => (x as TaskManagementForm) != null && !((TaskManagementForm)x).Data.IsGlobal))
            {
                TaskManagementForm form = new TaskManagementForm(mainForm, this.Context.Project.ManagementData);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
