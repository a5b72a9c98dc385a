using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// A row of a grid: its cells (kept by column name), its height before zooming, and its place in
/// a tree of rows (TreeData). Its index is asked of the grid that holds it.
/// </summary>
public class GridRow
{
    private readonly Dictionary<string, GridCell> cells = new();

    public GridRow(IGridData grid)
    {
        Grid = grid;
    }

    public IGridData Grid { get; set; }

    /// <summary>The row's index in its grid, or -1 while the grid does not hold it.</summary>
    public int Index => Grid?.GetRowIndex(this) ?? -1;

    /// <summary>The index is computed on each read, so there is nothing cached to drop.</summary>
    public void InvalidateIndex()
    {
    }

    public string Name { get; set; }
    public object Tag { get; set; }
    public int Y { get; set; }
    public int BasicHeight { get; set; } = 20;
    public int Height => (int)(BasicHeight * (Grid?.Zoom ?? 1f));
    public bool Visible { get; set; } = true;
    public bool IsEditable { get; set; } = true;
    public bool IsResizable { get; set; } = true;
    public bool IsSelected { get; set; }
    public bool IsNewRow { get; set; }
    public bool IsFixed() => Grid != null && Index >= 0 && Index < Grid.FixedRows;
    /// <summary>Set on a row made only to answer a question about a row the grid does not hold.</summary>
    public bool Uninstantiated { get; set; }
    public GridStyle Style { get; set; }
    public ValueEditorType? EditorType { get; set; }
    public List<object> Items { get; set; }
    public TreeData TreeData { get; set; }
    public IReadOnlyDictionary<string, GridCell> Cells => cells;
    /// <summary>The cell values in column order.</summary>
    public object[] Values => Grid == null ? new object[0] : Grid.Columns.Select(c => GetCell(c)?.Value).ToArray();
    /// <summary>The type of the values the row holds.</summary>
    public Type Type { get; set; }

    /// <summary>A row shows while it is visible and, in a tree, while its parents are expanded.</summary>
    public bool IsVisible() => Visible && (TreeData == null || TreeData.Visible);

    public GridCell GetCell(GridColumn column) => GetCell(column?.Name);

    public GridCell GetCell(int columnIndex) => GetCell(Grid?.GetColumn(columnIndex));

    /// <summary>The cell under the column's name; a new empty cell is kept for a column not set yet.</summary>
    public GridCell GetCell(string columnName)
    {
        columnName ??= "";
        if (!cells.TryGetValue(columnName, out var cell))
            cells[columnName] = cell = new GridCell(null);
        return cell;
    }

    public GridCell SetCell(GridColumn column, object value) => SetCell(column?.Name, value);

    public GridCell SetCell(int columnIndex, object value) => SetCell(Grid?.GetColumn(columnIndex), value);

    public GridCell SetCell(string columnName, object value)
    {
        var cell = GetCell(columnName);
        cell.Value = value;
        return cell;
    }

    /// <summary>Sets the cells of the first columns, one value a column, in column order.</summary>
    public void SetValues(params object[] values)
    {
        for (int i = 0; i < values.Length; i++)
            SetCell(i, values[i]);
    }

    /// <summary>All rows below this one in the tree, depth first.</summary>
    public List<GridRow> GetAllSubRows()
    {
        var result = new List<GridRow>();
        if (Grid == null)
            return result;
        foreach (var child in Grid.GetTreeChildrenOf(this))
        {
            result.Add(child);
            result.AddRange(child.GetAllSubRows());
        }
        return result;
    }
}
