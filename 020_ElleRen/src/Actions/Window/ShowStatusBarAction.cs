/*
 * Toggles the status bar on the main form and saves the visibility the toggle returns, so the
 * setting matches the bar; with no main form, nothing happens.
 */
namespace ElleRen.Actions.Window
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    public class ShowStatusBarAction : ApplicationAction
    {
        public ShowStatusBarAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (this.Context.Processor.MainApplicationForm != null)
            {
                Properties.Settings.Default.ShowStatusBar = this.Context.Processor.MainApplicationForm.ToggleStatusBar();
            }
        }
    }
}
