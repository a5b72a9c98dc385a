/*
 * Toggles the toolbox on the main form and saves the visibility the toggle returns, so the setting
 * matches it; with no main form, nothing happens.
 */
namespace ElleRen.Actions.Window
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    public class ShowToolboxAction : ApplicationAction
    {
        public ShowToolboxAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (this.Context.Processor.MainApplicationForm != null)
            {
                Properties.Settings.Default.ShowToolbox = this.Context.Processor.MainApplicationForm.ToggleToolbox();
            }
        }
    }
}
