/*
 * Switches snapping to preferred sizes and pushes the new setting to the main form's owned forms.
 * The active window is not redrawn.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToPreferredSizesAction : ApplicationAction
    {
        public SnapToPreferredSizesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToPreferredSizes = !Settings.Default.SnapToPreferredSizes;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
