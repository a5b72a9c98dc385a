/*
 * Redoes the last undone change through the main form; any exception is wrapped in a new one with
 * the message Redo and passed to the application's exception handler rather than rethrown.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    public class RedoAction : ApplicationAction
    {
        public RedoAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            try
            {
                Context.Processor.MainApplicationForm.Redo();
            }
            catch (System.Exception ex)
            {
                AppCore.ProcessException(new System.Exception("Redo", ex));
            }
        }
    }
}
