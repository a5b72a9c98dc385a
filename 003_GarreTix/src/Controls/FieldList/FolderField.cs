namespace GarreTix.Controls.FieldList;

/// <summary>A folder setting: a text field whose value can also be picked in a folder browser (a click on its button).</summary>
public class FolderField : TextField
{
    public FolderField()
    {
    }

    public FolderField(string name, string caption) : base(name, caption)
    {
    }

    private RectangleF BrowseBounds => new(ValueEditorBounds.Right - ValueEditorBounds.Height, ValueEditorBounds.Y, ValueEditorBounds.Height, ValueEditorBounds.Height);

    public override void Click(Point location)
    {
        base.Click(location);
        if (!BrowseBounds.Contains(location))
            return;
        using var dialog = new FolderBrowserDialog { SelectedPath = Value ?? "" };
        if (dialog.ShowDialog(Owner?.ParentForm) == DialogResult.OK)
            Value = dialog.SelectedPath;
    }

    protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        base.DrawField(g, hoverField, focusedField, highlightText);
        TextRenderer.DrawText(g, "...", Owner.Font, Rectangle.Round(BrowseBounds), Owner.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
}
