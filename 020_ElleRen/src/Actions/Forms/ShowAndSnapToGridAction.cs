/*
 * Holds two grid actions that change application settings and then push the new settings to the
 * main form's owned forms: one switches grid snapping and grid display together, the other sets
 * one spacing for both axes.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class ShowAndSnapToGridAction : ApplicationAction
    {
        public ShowAndSnapToGridAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToGrid = !Settings.Default.SnapToGrid;
            // ShowGrid copies the new SnapToGrid value, so the two end up equal. For example, if
            // snapping was on and the grid was shown, both are now off.
            Settings.Default.ShowGrid = Settings.Default.SnapToGrid;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }

    public class SetGridSpacingAction : ApplicationAction
    {
        private int size;

        public SetGridSpacingAction(CommandContext context, int size)
            : base(context)
        {
            this.size = size;
        }

        protected override void PerformAction()
        {
            // The same size goes to both axes, so the grid cells are always square.
            Settings.Default.GridVerticalSpacing = this.size;
            Settings.Default.GridHorizontalSpacing = this.size;

            // Settings are saved to storage here before the owned forms are updated.
            Settings.Default.Save();
            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
