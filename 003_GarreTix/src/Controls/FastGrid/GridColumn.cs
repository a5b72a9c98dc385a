using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// A column of a grid: name, header, width before zooming, the type and editor of its values,
/// and the items a drop-down editor offers.
/// </summary>
public class GridColumn
{
    public GridColumn(IGridData grid, string name) : this(grid, name, name)
    {
    }

    public GridColumn(IGridData grid, string name, string header, bool isEditable = true)
    {
        Grid = grid;
        Name = name;
        Header = header;
        IsEditable = isEditable;
    }

    public GridColumn(IGridData grid, string name, string header, int width)
        : this(grid, name, header)
    {
        BasicWidth = width;
    }

    public IGridData Grid { get; set; }
    public string Name { get; set; }
    public string Header { get; set; }
    public int Index { get; set; } = -1;
    public int X { get; set; }
    public int BasicWidth { get; set; } = 100;
    public int Width { get => (int)(BasicWidth * (Grid?.Zoom ?? 1f)); set => BasicWidth = (int)(value / (Grid?.Zoom ?? 1f)); }
    public int MaximumWidth { get; set; }
    public int MinimumWidth { get; set; }
    public int DropDownWidth { get; set; }
    public bool Visible { get; set; } = true;
    public bool IsEditable { get; set; }
    public bool IsResizable { get; set; } = true;
    public bool IsSortable { get; set; } = true;
    public bool ShowTree { get; set; }
    public bool AutoComplete { get; set; }
    /// <summary>Set on a column made only to answer a question about a column the grid does not hold.</summary>
    public bool Uninstantiated { get; set; }
    public Type Type { get; set; } = typeof(string);
    public ValueEditorType EditorType { get; set; }
    public List<object> Items { get; set; } = new();
    public string DisplayMember { get; set; }
    public StringAlignment Alignment { get; set; } = StringAlignment.Near;
    public GridStyle Style { get; set; }
    public object Tag { get; set; }

    public override string ToString() => Header ?? Name;
}
