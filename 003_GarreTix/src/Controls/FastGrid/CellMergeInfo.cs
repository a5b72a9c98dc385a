namespace GarreTix.Controls.FastGrid;

/// <summary>A block of merged cells: its top-left cell and how many columns and rows it spans.</summary>
public class CellMergeInfo(int fromColumn, int fromRow, int columns, int rows)
{
    public int FromColumn { get; } = fromColumn;
    public int FromRow { get; } = fromRow;
    public int Columns { get; } = columns;
    public int Rows { get; } = rows;

    public bool Contains(int column, int row) =>
        column >= FromColumn && column < FromColumn + Columns && row >= FromRow && row < FromRow + Rows;
}
