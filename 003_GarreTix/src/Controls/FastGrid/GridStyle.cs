namespace GarreTix.Controls.FastGrid;

/// <summary>How a row's or column's cells are painted; unset values fall back to the grid's own.</summary>
public class GridStyle
{
    public Font Font { get; set; }
    public Color BackgroundColor { get; set; } = Color.Empty;
    public Color ForeColor { get; set; } = Color.Empty;
}
