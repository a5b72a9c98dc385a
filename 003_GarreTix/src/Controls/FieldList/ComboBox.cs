using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.FieldList;

/// <summary>A setting chosen from a list: its items, edited in a themed combo box.</summary>
public class ComboBox : TextField
{
    public ComboBox()
    {
    }

    public ComboBox(string name, string caption, params object[] items) : base(name, caption)
    {
        Items.AddRange(items);
    }

    public List<object> Items { get; } = new();

    public override Control GetEditorControl()
    {
        var editor = new ThemedComboBox { Bounds = Owner.GetRectangleToScreen(ValueEditorBounds) };
        editor.SetItems(Items);
        editor.Text = Value;
        editor.SelectedIndexChanged += (s, e) => Value = editor.SelectedItem?.ToString();
        return editor;
    }
}
