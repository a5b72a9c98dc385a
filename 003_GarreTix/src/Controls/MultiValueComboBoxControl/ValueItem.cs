namespace ElleRen.Controls.MultiValueComboBoxControl;

/// <summary>
/// A selectable entry. Label is what is shown and matched against typed text. Value is what callers
/// match in SetSelectedItemsByValues.
/// </summary>
public class ValueItem
{
    public string? Label { get; set; }
    public object? Value { get; set; }

    public ValueItem()
    {
    }

    public ValueItem(string? label, object? value)
    {
        Label = label;
        Value = value;
    }
}
