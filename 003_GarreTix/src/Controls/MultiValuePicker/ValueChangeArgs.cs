using System;

namespace GarreTix.Controls.MultiValuePicker;

/// <summary>
/// Carries the value chosen in the popup. The value may be null.
/// </summary>
public class ValueChangeArgs : EventArgs
{
    private object? _value = null;

    public object? Value
    {
        get { return _value; }
        set { _value = value; }
    }

    public ValueChangeArgs(object? value)
    {
        _value = value;
    }
}
