/*
 * Toggles full-screen mode on the main window. The null-conditional chain and the type check make
 * it a no-op when the context, processor or main form is missing or is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    public class FullscreenAction : ApplicationAction
    {
        public FullscreenAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            MainForm mainForm = Context?.Processor?.MainApplicationForm as MainForm;

            if (mainForm != null)
            {
                mainForm.SwitchFullscreen();
            }
        }
    }
}
