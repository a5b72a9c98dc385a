using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.FieldList;

/// <summary>A number setting between MinimumValue and MaximumValue, shown with its unit and edited in an up-down box.</summary>
public class NumericField : Field
{
    private decimal value;

    public NumericField()
    {
    }

    public NumericField(string name, string caption, string unit = null, decimal minimumValue = 0m, decimal maximumValue = 100000m) : base(name, caption)
    {
        Unit = unit;
        MinimumValue = minimumValue;
        MaximumValue = maximumValue;
    }

    public string Unit { get; set; }
    public decimal MinimumValue { get; set; }
    public decimal MaximumValue { get; set; } = 100000m;

    public decimal Value
    {
        get => value;
        set
        {
            this.value = Math.Max(MinimumValue, Math.Min(MaximumValue, value));
            WasChanged = true;
        }
    }

    public override Control GetEditorControl()
    {
        var editor = new ThemedNumericUpDown { Minimum = MinimumValue, Maximum = MaximumValue, Bounds = Owner.GetRectangleToScreen(ValueEditorBounds) };
        editor.Value = value;
        editor.ValueChanged += (s, e) => Value = editor.Value;
        return editor;
    }

    public override string GetTextValue() => value.ToString();

    public override object GetValue() => value;

    public override void SetValue(object value)
    {
        if (value != null && decimal.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var number))
            Value = number;
    }

    protected override RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds)
    {
        int labelWidth = Owner.ScaledLabelColumnWidth;
        float height = Math.Max(ApplicationRenderer.Scale(20, Owner), Owner.Font.Height + 4);
        LabelBounds = new RectangleF(bounds.X, bounds.Y, labelWidth, height);
        ValueEditorBounds = new RectangleF(LabelBounds.Right, bounds.Y, Math.Min(120, bounds.Right - LabelBounds.Right - 1), height);
        return RectangleF.Union(LabelBounds, ValueEditorBounds);
    }

    protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        var format = new StringFormat { LineAlignment = StringAlignment.Center };
        if (!string.IsNullOrEmpty(highlightText))
            HighlightText(highlightText, g, Caption, Owner.Font, LabelBounds, format);
        using var brush = new SolidBrush(Owner.ForeColor);
        g.DrawString(Caption, Owner.Font, brush, LabelBounds, format);
        using var pen = new Pen(ApplicationRenderer.BasicStyle.ListBorderColor);
        g.DrawRectangle(pen, Rectangle.Round(ValueEditorBounds));
        g.DrawString(value + (string.IsNullOrEmpty(Unit) ? "" : " " + Unit), Owner.Font, brush, ValueEditorBounds, format);
    }
}
