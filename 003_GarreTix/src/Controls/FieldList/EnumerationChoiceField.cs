using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.FieldList;

/// <summary>One choice of an enumeration: the key it is known by, the caption shown and the value stored.</summary>
public class EnumerationItem(string key, string caption, object value)
{
    public string Key { get; } = key;
    public string Caption { get; } = caption;
    public object Value { get; } = value;

    public override string ToString() => Caption;
}

/// <summary>The choices that an enumeration field offers.</summary>
public class Enumeration(IEnumerable<EnumerationItem> items)
{
    public List<EnumerationItem> Items { get; } = items.ToList();
}

/// <summary>
/// A setting chosen among the items of an enumeration: it shows the item's caption and gives the
/// item's value; a value that no item has shows as it is.
/// </summary>
public class EnumerationChoiceField : TextField
{
    private object selectedValue;

    public EnumerationChoiceField(string name, string caption, Enumeration enumeration) : base(name, caption)
    {
        Enumeration = enumeration;
    }

    public Enumeration Enumeration { get; }

    public override Control GetEditorControl()
    {
        var editor = new ThemedComboBox { Bounds = Owner.GetRectangleToScreen(ValueEditorBounds) };
        editor.SetItems(Enumeration.Items);
        editor.SelectedItem = Enumeration.Items.FirstOrDefault(i => Equals(i.Value, selectedValue));
        editor.SelectedIndexChanged += (s, e) =>
        {
            if (editor.SelectedItem is EnumerationItem item)
                SetValue(item.Value);
        };
        return editor;
    }

    public override object GetValue() => selectedValue;

    public override void SetValue(object value)
    {
        selectedValue = value;
        Value = Enumeration.Items.FirstOrDefault(i => Equals(i.Value, value))?.Caption ?? value?.ToString();
    }
}
