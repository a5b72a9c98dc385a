/*
 * Switches snapping to the preferred distance and pushes the new setting to the main form's owned
 * forms. The active window is not redrawn.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToPreferredDistanceAction : ApplicationAction
    {
        public SnapToPreferredDistanceAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToPreferredDistance = !Settings.Default.SnapToPreferredDistance;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
