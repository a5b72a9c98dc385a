/*
 * Opens the requirements grid as an MDI child of the main form, or brings an existing one to the
 * front, so that at most one is open.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Forms.ElementGrids;

    public class SysMLRequirementsAction : ApplicationAction
    {
        public SysMLRequirementsAction(CommandContext context)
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

            // When a requirements window is already open it is activated and no second one is
            // made.
            if (mainFormFrame.FindAndActivateMdiChild(typeof(RequirementsForm)))
            {
                return;
            }

            var form = new RequirementsForm(base.Context.Project) { MdiParent = mainFormFrame };
            form.Show();
        }
    }
}
