/*
 * Opens the project properties window as an MDI child of the main form, or brings an open one to
 * the front.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Forms;

    public class ProjectPropertiesAction : ApplicationAction
    {
        public ProjectPropertiesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            // An open properties window is activated and no second one is made.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(ProjectForm)))
            {
                return;
            }

            var form = new ProjectForm(mainFormFrame, base.Context.Project) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
