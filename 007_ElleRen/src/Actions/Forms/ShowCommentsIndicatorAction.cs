/*
 * Flips the comments indicator setting, then has the main window pass the settings to its owned
 * forms and invalidate the active window so the change shows.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
using ElleRen.Core.Commands;
using ElleRen.Core;
using System.Windows.Forms;

namespace ElleRen.Actions.Forms
{
    public class ShowCommentsIndicatorAction : ApplicationAction
    {
        #region Constructors
        public ShowCommentsIndicatorAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            // Each run inverts the current value, so running it twice restores the original state.
            Settings.Default.ShowCommentsIndicator = !Settings.Default.ShowCommentsIndicator;
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
        #endregion
    }
}
