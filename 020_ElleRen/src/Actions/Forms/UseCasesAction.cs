/*
 * Opens the use-case grid as an MDI child of the main form, giving it the main form, the project
 * and the tool settings, or brings an existing one to the front.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.DiagramControl;
    using ElleRen.Forms.ElementGrids;

    public class UseCasesAction : ApplicationAction
    {
        public UseCasesAction(CommandContext context)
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

            // An existing use-case window is activated instead of opening a second one, and the
            // action stops here.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(UseCasesForm)))
            {
                return;
            }

            var form = new UseCasesForm(mainFormFrame, this.Context.Project, ApplicationToolSettings.Default) { MdiParent = mainFormFrame };
            form.Show();
        }
    }
}
