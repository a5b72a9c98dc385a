/*
 * Undoes through the main form; any exception is passed to the program's handler, wrapped in a new
 * exception with the message "Undo" and the original as its inner exception.
 */
namespace ElleRen.Actions
{
    using System;

    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Diagramming;

    public class UndoAction : ApplicationAction
    {
        public UndoAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            try
            {
                this.Context.Processor.MainApplicationForm.Undo();
            }
            catch (Exception e)
            {
                Program.ProcessException(new Exception("Undo", e));
            }
        }
    }
}
