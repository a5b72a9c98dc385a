/*
 * Closes the application by asking the main application form to exit; the action takes no
 * arguments and checks nothing first.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    public class ExitAction : ApplicationAction
    {
        public ExitAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            Context.Processor.MainApplicationForm.Exit();
        }
    }
}
