/*
 * Switches the setting for showing the documentation indicator, then pushes it to the owned forms
 * and redraws the active window to show the result.
 */
namespace ElleRen.Actions.Forms
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;

    public class ShowDocumentationIndicatorAction : ApplicationAction
    {
        public ShowDocumentationIndicatorAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Settings.Default.ShowDocumentationIndicator = !Settings.Default.ShowDocumentationIndicator;

            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            // The redraw makes the active diagram show the new setting right away.
            this.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}
