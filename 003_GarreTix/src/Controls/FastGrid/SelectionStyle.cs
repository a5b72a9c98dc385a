/*
 * Grid selection by one row, several rows, or a cell range; Box is another name for the range.
 */
namespace GarreTix.Controls.FastGrid;

public enum SelectionStyle
{
    SingleRow,
    MultipleRows,
    CellRange,
    Box = CellRange
}
