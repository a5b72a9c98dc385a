namespace ElleRen.Controls.MultiValueComboBoxControl;

/// <summary>
/// A selectable entry. Label is what is shown and matched against typed text. Value is what callers
/// match in SetSelectedItemsByValues.
/// </summary>
public class ValueItem
{
    public string? Label { get; set; }
    public object? Value { get; set; }

    /// <summary>The shown name, the same as Label.</summary>
    public string? ShortName { get => Label; set => Label = value; }

    private string? fullName;

    /// <summary>The longer name, Label when none was given.</summary>
    public string? FullName { get => fullName ?? Label; set => fullName = value; }

    public ValueItem()
    {
    }

    public ValueItem(string? label, object? value)
    {
        Label = label;
        Value = value;
    }
}
