/*
 * Turns auto snaplines and all five snap modes on or off together, then pushes the settings to the
 * owned forms.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class ToggleAutoSnaplinesAction : ApplicationAction
    {
        public ToggleAutoSnaplinesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            // The new value comes from SnapToBorders alone. For example, with borders off and
            // centers on, every flag becomes true, centers included.
            bool newValue = !Settings.Default.SnapToBorders;
            Settings.Default.ShowAutoSnapLines = newValue;
            Settings.Default.SnapToBorders = newValue;
            Settings.Default.SnapToCenters = newValue;
            Settings.Default.SnapToPreferredSizes = newValue;
            Settings.Default.SnapToPreferredDistance = newValue;
            Settings.Default.SnapToBorderPoints = newValue;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
