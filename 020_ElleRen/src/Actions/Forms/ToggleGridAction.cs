/*
 * Flips the stored show-grid setting and asks the main application form to push settings to the
 * forms it owns.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
using GarreTix.Localization;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Toggle grid option.
    /// </summary>
    public class ToggleGridAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ToggleGridAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Settings.Default.ShowGrid = !Settings.Default.ShowGrid;
            // Runs after the flip so the owned forms read the new value.
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
