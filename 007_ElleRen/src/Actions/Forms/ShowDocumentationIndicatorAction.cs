/*
 * Flips the documentation indicator setting, then has the main window pass the settings to its
 * owned forms and invalidate the active window so the change shows.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core;
using System.Windows.Forms;
using ElleRen.Properties;

namespace ElleRen.Actions.Forms
{
    public class ShowDocumentationIndicatorAction : ApplicationAction
    {
        #region Constructors
        public ShowDocumentationIndicatorAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            // Each run inverts the current value, so running it twice restores the original state.
            Settings.Default.ShowDocumentationIndicator = !Settings.Default.ShowDocumentationIndicator;
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
        #endregion
    }
}
