/*
 * Swaps the summary object that an element holds, reading the previous one when the command runs
 * so that undo can put it back.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Data
{
    /// <summary>
    /// Gives a chart element other data: Undo puts the summary it had back.
    /// </summary>
    public class UpdateDataSummaryCommand : ChangeTrackedCommand
    {
        private readonly IDataSummaryElement element;
        private readonly DataSummary newData;
        /// <summary>
        /// Set in SpecificExecute, so it is null until the command has run.
        /// </summary>
        private DataSummary oldData;

        public IDataSummaryElement Element
        {
            get { return element; }
        }

        public UpdateDataSummaryCommand(IDataSummaryElement element, DataSummary data)
            : base(element)
        {
            this.element = element;
            this.newData = data;
        }

        protected override void SpecificExecute()
        {
            oldData = element.Data;
            // The command makes no copy of the given summary; SetDataSummaryReferenceCommand
            // passes in a summary that another element already holds.
            element.Data = newData;
        }

        protected override void SpecificUndo()
        {
            element.Data = oldData;
        }

        protected override void SpecificRedo()
        {
            element.Data = newData;
        }
    }
}
