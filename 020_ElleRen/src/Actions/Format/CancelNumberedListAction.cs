using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Cancel numbered list.
    /// </summary>
    public class CancelNumberedListAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CancelNumberedListAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // Also used to remove bullets, as the bullet toggle calls it too.
            Context.TextEditor.CancelNumberedList();
        }
    }
}
