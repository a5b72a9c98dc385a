namespace GarreTix.Controls.FieldList;

/// <summary>
/// A setting edited in a dialog of its own: a button that opens the dialog made from the value,
/// and takes the value back when the dialog is confirmed: a form of the program or a common
/// dialog (color, font).
/// </summary>
public class DialogButtonField<TDialog, TValue>(string name, string caption, Func<TValue, TDialog> createDialog, Func<TDialog, TValue> readValue)
    : Field(name, caption) where TDialog : System.ComponentModel.Component
{
    private TValue value;

    public TValue Value
    {
        get => value;
        set
        {
            this.value = value;
            WasChanged = true;
        }
    }

    public override Control GetEditorControl() => null;

    public override string GetTextValue() => value?.ToString();

    public override object GetValue() => value;

    public override void SetValue(object value)
    {
        if (value is TValue typed)
            this.value = typed;
    }

    protected override RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds)
    {
        var size = g.MeasureString(Caption, Owner.Font);
        ValueEditorBounds = new RectangleF(bounds.X, bounds.Y, size.Width + 20, size.Height + 8);
        LabelBounds = ValueEditorBounds;
        return ValueEditorBounds;
    }

    protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
    {
        ButtonRenderer.DrawButton(g, Rectangle.Round(ValueEditorBounds), Caption, Owner.Font, focusedField == this,
            hoverField == this ? System.Windows.Forms.VisualStyles.PushButtonState.Hot : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
    }

    public override void Click(Point location)
    {
        if (ValueEditorBounds.Contains(location))
            PerformDefaultAction();
    }

    public override bool PerformDefaultAction()
    {
        using var dialog = createDialog(value);
        var result = dialog is CommonDialog common ? common.ShowDialog(Owner?.ParentForm) : ((Form)(object)dialog).ShowDialog(Owner?.ParentForm);
        if (result == DialogResult.OK)
            Value = readValue(dialog);
        return true;
    }
}
