using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Insert table column.
    /// </summary>
    public class InsertTableColumnAction : ApplicationAction
    {
        private bool left;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertTableColumnAction(CommandContext context, bool left) : base(context)
        {
            this.left = left;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // True inserts the new column to the left of the current one, false to the right.
            Context.TextEditor.InsertTableColumn(left);
        }
    }
}
