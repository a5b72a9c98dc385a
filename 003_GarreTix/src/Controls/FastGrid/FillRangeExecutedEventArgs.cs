/*
 * Holds two cell ranges describing a completed range fill, the source range and the filled range,
 * both set once in the constructor and read-only afterward.
 */
using GarreTix.Common.Tables;

namespace GarreTix.Controls.FastGrid
{
    public class FillRangeExecutedEventArgs : System.EventArgs
    {
        public CellRange SourceRange { get; }
        public CellRange FilledRange { get; }

        public FillRangeExecutedEventArgs(CellRange sourceRange, CellRange filledRange) 
        {
            SourceRange = sourceRange;
            FilledRange = filledRange;
        }
    }
}
