/*
 * Opens the task management window for the project's management data as an MDI child, or brings an
 * open one to the front.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.ProjectManagement;

    public class TasksAction : ApplicationAction
    {
        public TasksAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            // An open task window is activated, so there is never more than one.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(TaskManagementForm)))
            {
                return;
            }

            var form = new TaskManagementForm(mainFormFrame, base.Context.Project.ManagementData) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
