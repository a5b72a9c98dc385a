using System.Collections.Generic;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// One setting in a <see cref="FieldListControl"/>: a caption and a value that the field draws,
/// edits (in place or with an editor control) and reports. WasChanged tells that the user set it.
/// </summary>
public abstract class Field : IDisposable
{
    private FieldListControl owner;

    /// <summary>The fields under this one, shown indented below it.</summary>
    public List<Field> Fields { get; } = new();

    protected Field()
    {
    }

    protected Field(string name, string? caption)
    {
        Name = name;
        Caption = caption ?? name;
    }

    public string Name { get; set; }
    public string? Caption { get; set; }
    public object Tag { get; set; }
    public bool Visible { get; set; } = true;
    public bool WasChanged { get; set; }
    public RectangleF Bounds { get; set; }
    public RectangleF LabelBounds { get; set; }
    public RectangleF ValueEditorBounds { get; set; }
    public Field Parent { get; internal set; }

    /// <summary>The list that shows the field; a field in a group has its group's.</summary>
    public FieldListControl Owner
    {
        get => owner ?? Parent?.Owner;
        set => owner = value;
    }

    public abstract Control GetEditorControl();
    public abstract string GetTextValue();
    public abstract object GetValue();

    public virtual void SetValue(object value)
    {
    }

    public T AddField<T>(T field) where T : Field
    {
        field.Parent = this;
        Fields.Add(field);
        return field;
    }

    public Field AddFields(params Field[] fields) => AddFields((IEnumerable<Field>)fields);

    public Field AddFields(IEnumerable<Field> fields)
    {
        foreach (var field in fields)
            AddField(field);
        return this;
    }

    /// <summary>All fields below this one, depth first.</summary>
    public IEnumerable<Field> GetAllFields()
    {
        foreach (var field in Fields)
        {
            yield return field;
            foreach (var sub in field.GetAllFields())
                yield return sub;
        }
    }

    public virtual Field GetSubField(string name) => GetAllFields().FirstOrDefault(f => f.Name == name);

    /// <summary>
    /// Lays the field out from the top left of the bounds, its sub-fields indented below it;
    /// gives the room the field takes (the sub-fields' included).
    /// </summary>
    public virtual RectangleF CalculateLayout(Graphics g, RectangleF bounds)
    {
        var own = CalculateFieldLayout(g, bounds);
        float y = own.Bottom;
        foreach (var field in Fields)
        {
            field.Visible = Owner == null || field.Matches(Owner.Filter) || Matches(Owner.Filter);
            if (!field.Visible)
                continue;
            y += Owner?.FieldOffset ?? 4;
            y = field.CalculateLayout(g, new RectangleF(bounds.X + 20, y, bounds.Width - 20, bounds.Height)).Bottom;
        }
        Bounds = own;
        return new RectangleF(own.X, own.Y, bounds.Width, y - own.Y);
    }

    protected virtual RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds) => new(bounds.Location, SizeF.Empty);

    public virtual void Draw(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        if (!Visible)
            return;
        DrawField(g, hoverField, focusedField, highlightText);
        foreach (var field in Fields.Where(f => f.Visible))
            field.Draw(g, hoverField, focusedField, highlightText);
    }

    protected virtual void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
    }

    public virtual void Click(Point location)
    {
    }

    /// <summary>What the space key does on the focused field; false when it does nothing.</summary>
    public virtual bool PerformDefaultAction() => false;

    /// <summary>Whether the caption or the text value holds the filter text.</summary>
    public virtual bool Matches(string filter) =>
        string.IsNullOrEmpty(filter) || (Caption ?? "").IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0 || Fields.Any(f => f.Matches(filter));

    /// <summary>Marks each place where the text holds the searched words.</summary>
    protected void HighlightText(string searched, Graphics g, string text, Font font, RectangleF bounds, StringFormat format)
    {
        if (string.IsNullOrEmpty(text))
            return;
        int index = text.IndexOf(searched, StringComparison.CurrentCultureIgnoreCase);
        if (index < 0)
            return;
        using var measure = new StringFormat(format);
        measure.SetMeasurableCharacterRanges(new[] { new CharacterRange(index, searched.Length) });
        var regions = g.MeasureCharacterRanges(text, font, bounds, measure);
        using var brush = new SolidBrush(Color.FromArgb(120, Color.Gold));
        foreach (var region in regions)
            g.FillRegion(brush, region);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
