/*
 * A yes-or-no field drawn as a flat check box beside its caption, with no separate editor control.
 * CalculateFieldLayout sets ValueEditorBounds and LabelBounds, which DrawField and Click then rely
 * on, so layout has to run before drawing or hit-testing. Every write through Value, including
 * SetValue, marks the field changed.
 */
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.FieldList;

/// <summary>A yes-or-no setting: a check box with its caption; a click or the space key flips it.</summary>
public class CheckBoxField : Field
{
    private bool value;

    public CheckBoxField()
    {
    }

    public CheckBoxField(string name, string caption) : base(name, caption)
    {
    }

    public bool Value
    {
        get => value;
        set
        {
            this.value = value;
            // WasChanged is set even when the new value equals the old one.
            WasChanged = true;
        }
    }

    public override Control GetEditorControl() => null;

    public override string GetTextValue() => value.ToString();

    public override object GetValue() => value;

    /// <summary>
    /// A bool is taken as it is; anything else is parsed as text, so "True" gives true, while null
    /// or "yes" gives false.
    /// </summary>
    public override void SetValue(object value) =>
        Value = value is bool b ? b : bool.TryParse(value?.ToString(), out var parsed) && parsed;

    protected override RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds)
    {
        // The box side is the larger of scaled 16 and the font height, e.g. 20 for a 20-pixel
        // font.
        int size = Math.Max(ApplicationRenderer.Scale(16, Owner), Owner.Font.Height);
        var caption = g.MeasureString(Caption, Owner.Font, (int)bounds.Width - size - 10);
        ValueEditorBounds = new RectangleF(bounds.X, bounds.Y, size, size);
        // The label starts 8 pixels right of the box, and its height is at least the box size, so
        // a one-line caption centres beside the box.
        LabelBounds = new RectangleF(bounds.X + size + 8, bounds.Y, caption.Width, Math.Max(size, caption.Height));
        return RectangleF.Union(ValueEditorBounds, LabelBounds);
    }

    protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        ControlPaint.DrawCheckBox(g, Rectangle.Round(ValueEditorBounds), value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
        // The highlight is filled before the caption is drawn, so the text stays on top of it.
        if (!string.IsNullOrEmpty(highlightText))
            HighlightText(highlightText, g, Caption, Owner.Font, LabelBounds, new StringFormat { LineAlignment = StringAlignment.Center });
        using var brush = new SolidBrush(Owner.ForeColor);
        g.DrawString(Caption, Owner.Font, brush, LabelBounds, new StringFormat { LineAlignment = StringAlignment.Center });
    }

    public override void Click(Point location)
    {
        // A click on either the caption or the box flips the value; a click elsewhere does
        // nothing.
        if (LabelBounds.Contains(location) || ValueEditorBounds.Contains(location))
            Value = !value;
    }

    public override bool PerformDefaultAction()
    {
        Value = !value;
        // Returning true reports that the space key acted on this field.
        return true;
    }
}
