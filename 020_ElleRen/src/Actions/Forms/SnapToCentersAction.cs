/*
 * Switches snapping to centers and pushes the new setting to the main form's owned forms. The
 * active window is not redrawn.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToCentersAction : ApplicationAction
    {
        public SnapToCentersAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToCenters = !Settings.Default.SnapToCenters;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
