/*
 * Switches grid snapping alone, leaving grid display as it is, and pushes the change to the owned
 * forms.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class SnapToGridAction : ApplicationAction
    {
        public SnapToGridAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.SnapToGrid = !Settings.Default.SnapToGrid;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
