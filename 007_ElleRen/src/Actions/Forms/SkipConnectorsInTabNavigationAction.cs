/*
 * Toggles whether connectors are skipped during tab navigation, saves the settings at once, and
 * refreshes the main window's owned forms and active window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Forms
{
    public class SkipConnectorsInTabNavigationAction : ApplicationAction
    {
        #region Constructors
        public SkipConnectorsInTabNavigationAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            Settings.Default.SkipConnectorsInNavigation = !Settings.Default.SkipConnectorsInNavigation;
            // Save writes the changed settings to persistent storage before the windows are
            // updated.
            Settings.Default.Save();
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
        #endregion
    }
}
