using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Delete table row.
    /// </summary>
    public class DeleteTableRowAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DeleteTableRowAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Context.TextEditor.DeleteTableRow();
        }
    }
}
