using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Delete table column.
    /// </summary>
    public class DeleteTableColumnAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DeleteTableColumnAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Context.TextEditor.DeleteTableColumn();
        }
    }
}
