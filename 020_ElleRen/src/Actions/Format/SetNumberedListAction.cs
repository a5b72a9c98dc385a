using GarreTix.Common.TextRendering;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Set numbered list.
    /// </summary>
    public class SetNumberedListAction : ApplicationAction
    {
        private readonly NumberingType numberingType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SetNumberedListAction(CommandContext context, NumberingType numberingType)
            : base(context)
        {
            this.numberingType = numberingType;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // Start a new numbered list as the block type.
            Context.TextEditor.SetNumberedList(numberingType);
        }
    }
}
