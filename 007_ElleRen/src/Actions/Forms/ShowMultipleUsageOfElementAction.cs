/*
 * Toggles the ShowMultipleUsage setting, pushes it to the forms owned by the main window, and
 * redraws the active window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Forms
{
    public class ShowMultipleUsageOfElementAction : ApplicationAction
    {
        #region Constructors
        public ShowMultipleUsageOfElementAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            // The value is only changed here, and Settings.Default.Save is not called in this
            // action.
            Settings.Default.ShowMultipleUsage = !Settings.Default.ShowMultipleUsage;
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
        #endregion
    }
}
