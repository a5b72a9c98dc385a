namespace GarreTix.Controls.EnhancedList;

/// <summary>
/// System.Windows.Forms also has a SelectionMode enum, so files importing both namespaces must
/// qualify the name.
/// </summary>
public enum SelectionMode
{
    /// <summary>
    /// Only one item at a time may be selected.
    /// </summary>
    Single,
    /// <summary>
    /// Ctrl and shift can be used to select ranges of items.
    /// </summary>
    Range,
    /// <summary>
    /// Ctrl and shift can be used to select individual items or ranges of items.
    /// </summary>
    Multiple,
    /// <summary>
    /// Nothing can be selected.
    /// </summary>
    None,
    /// <summary>
    /// The names of the Windows Forms list boxes that the designer files use for the modes above.
    /// </summary>
    One = Single,
    MultiExtended = Multiple,
    MultiSimple = Multiple
}
