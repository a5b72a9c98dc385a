/*
 * Whether the grid's fill handle works along rows, columns, either, or not at all.
 */
namespace GarreTix.Controls.FastGrid;

public enum FillHandleMode
{
    None,
    RowsOrColumns,
    Rows,
    Columns
}
