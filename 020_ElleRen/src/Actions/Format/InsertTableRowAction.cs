using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Insert table row.
    /// </summary>
    public class InsertTableRowAction : ApplicationAction
    {
        private bool above;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertTableRowAction(CommandContext context, bool above) : base(context)
        {
            this.above = above;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // True inserts the new row above the current one, false below.
            Context.TextEditor.InsertTableRow(above);
        }
    }
}
