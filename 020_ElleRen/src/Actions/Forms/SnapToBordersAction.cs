/*
 * Switches snapping to borders and pushes the new setting to the main form's owned forms. The
 * active window is not redrawn.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToBordersAction : ApplicationAction
    {
        public SnapToBordersAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToBorders = !Settings.Default.SnapToBorders;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
