/*
 * Opens the user-story grid as an MDI child of the main form, giving it the project and the tool
 * settings, or brings an existing one to the front.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.DiagramControl;
    using ElleRen.Forms.ElementGrids;

    public class UserStoriesAction : ApplicationAction
    {
        public UserStoriesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = this.Context.Processor.MainApplicationForm as MainForm;

            if (mainFormFrame == null)
            {
                return;
            }

            // An existing user-story window is activated instead of opening a second one, and the
            // action stops here.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(UserStoriesForm)))
            {
                return;
            }

            var form = new UserStoriesForm(this.Context.Project, ApplicationToolSettings.Default) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
