/*
 * Switches the setting for marking elements used more than once, then pushes it to the owned forms
 * and redraws the active window.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class ShowMultipleUsageOfElementAction : ApplicationAction
    {
        public ShowMultipleUsageOfElementAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.ShowMultipleUsage = !Settings.Default.ShowMultipleUsage;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            // The redraw makes the active diagram show the new setting right away.
            this.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}
