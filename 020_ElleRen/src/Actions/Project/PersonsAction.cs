/*
 * Opens the person management window for the project's management data as an MDI child, or brings
 * an open one to the front.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.ProjectManagement;

    public class PersonsAction : ApplicationAction
    {
        public PersonsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            // An open person window is activated and no second one is made.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(PersonForm)))
            {
                return;
            }

            var form = new PersonForm(mainFormFrame, base.Context.Project.ManagementData) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
