/*
 * Switches snapping to border points and pushes the new setting to the main form's owned forms.
 * The active window is not redrawn.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToBorderPointsAction : ApplicationAction
    {
        public SnapToBorderPointsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToBorderPoints = !Settings.Default.SnapToBorderPoints;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
