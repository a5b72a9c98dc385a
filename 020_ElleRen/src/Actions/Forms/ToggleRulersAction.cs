/*
 * Flips the stored show-rulers setting and asks the main application form to push settings to the
 * forms it owns.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
using GarreTix.Localization;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Toggle rulers option.
    /// </summary>
    public class ToggleRulersAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ToggleRulersAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Settings.Default.ShowRulers = !Settings.Default.ShowRulers;
            // Runs after the flip so the owned forms pick up the new value.
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
        }
    }
}
