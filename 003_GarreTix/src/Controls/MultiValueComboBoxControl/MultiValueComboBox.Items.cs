using System.ComponentModel;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Controls.MultiValueComboBoxControl;

/// <summary>
/// The list side of the multi-value combo box that its pickers call: items added from plain
/// objects through DisplayMember and ValueMember, batched updates and the text box's selection.
/// </summary>
public partial class MultiValueComboBox
{
    int updateCount;

    public string? DisplayMember { get; set; }
    public string? ValueMember { get; set; }
    public ComboBoxKind DropDownKind { get; set; } = ComboBoxKind.DropDown;
    public int DropDownWidth { get; set; }

    /// <summary>Makes the value of a typed custom entry; without it the text itself is the value.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<string, object>? CustomValueFactory { get; set; }

    public int SelectionStart
    {
        get => textBox.SelectionStart;
        set => textBox.SelectionStart = value;
    }

    public int SelectionLength
    {
        get => textBox.SelectionLength;
        set => textBox.SelectionLength = value;
    }

    public void BeginUpdate() => updateCount++;

    public void EndUpdate()
    {
        if (updateCount > 0 && --updateCount == 0)
            RefreshContent();
    }

    /// <summary>Removes every available and selected item.</summary>
    public void Clear()
    {
        availableItems.Clear();
        selectedItems.Clear();
        if (updateCount == 0)
            RefreshContent();
        Invalidate();
    }

    /// <summary>Adds an item whose label and value are read through DisplayMember and ValueMember.</summary>
    public ValueItem AddItem(object item)
    {
        var label = DisplayMember != null && item?.GetType().GetProperty(DisplayMember) is { } labelProperty
            ? labelProperty.GetValue(item)?.ToString() : item?.ToString();
        var value = ValueMember != null && item?.GetType().GetProperty(ValueMember) is { } valueProperty
            ? valueProperty.GetValue(item) : item;
        var valueItem = new ValueItem(label, value);
        availableItems.Add(valueItem);
        if (updateCount == 0)
            RefreshContent();
        return valueItem;
    }

    public List<ValueItem> AddItems(IEnumerable<object> items)
    {
        BeginUpdate();
        var added = items.Select(AddItem).ToList();
        EndUpdate();
        return added;
    }
}
