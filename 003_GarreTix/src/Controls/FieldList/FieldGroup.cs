namespace GarreTix.Controls.FieldList;

/// <summary>
/// A titled group of fields, drawn as its caption with its fields below it; groups can hold
/// groups. AddField gives back the field it added, so that a sub-group can be filled at once.
/// </summary>
public class FieldGroup : Field
{
    public FieldGroup()
    {
    }

    public FieldGroup(string name, string caption) : base(name, caption)
    {
    }

    public override Control GetEditorControl() => null;

    public override string GetTextValue() => null;

    public override object GetValue() => null;

    /// <summary>The caption, then the fields that match the owner's filter, one under the other.</summary>
    public override RectangleF CalculateLayout(Graphics g, RectangleF bounds)
    {
        float y = bounds.Y;
        var owner = Owner;
        if (!string.IsNullOrEmpty(Caption) && owner != null)
        {
            LabelBounds = new RectangleF(bounds.X, y, bounds.Width, owner.GroupFont.Height + 4);
            y = LabelBounds.Bottom + owner.FieldOffset;
        }
        float indent = string.IsNullOrEmpty(Caption) ? 0 : 10;
        foreach (var field in Fields)
        {
            field.Visible = owner == null || field.Matches(owner.Filter) || Matches(owner.Filter);
            if (!field.Visible)
                continue;
            var used = field.CalculateLayout(g, new RectangleF(bounds.X + indent, y, bounds.Width - indent, bounds.Height));
            y = used.Bottom + (owner?.FieldOffset ?? 4);
        }
        Bounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, y - bounds.Y);
        return Bounds;
    }

    public override void Draw(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        if (!Visible)
            return;
        if (!string.IsNullOrEmpty(Caption) && Owner != null)
        {
            if (!string.IsNullOrEmpty(highlightText))
                HighlightText(highlightText, g, Caption, Owner.GroupFont, LabelBounds, StringFormat.GenericDefault);
            using var brush = new SolidBrush(Owner.ForeColor);
            g.DrawString(Caption, Owner.GroupFont, brush, LabelBounds);
        }
        foreach (var field in Fields.Where(f => f.Visible))
            field.Draw(g, hoverField, focusedField, highlightText);
    }

    public override void Click(Point location)
    {
        Fields.FirstOrDefault(f => f.Visible && f.Bounds.Contains(location))?.Click(location);
    }
}
