namespace GarreTix.Controls.ExpanderToolbar;

/// <summary>
/// Determines how the toolbar items are aligned horizontally.
/// </summary>
public enum ToolbarAlignment
{
    /// <summary>
    /// The toolbar items are aligned starting at the left of the control.
    /// </summary>
    Near,
    /// <summary>
    /// The toolbar items are aligned in the center of the control.
    /// </summary>
    Center,
    /// <summary>
    /// The toolbar items are aligned starting at the right of the control.
    /// </summary>
    Far
}

/// <summary>
/// Determines how the button is displayed in an expanded group.
/// </summary>
public enum ButtonStyle
{
    /// <summary>
    /// The button is displayed as the small image only.
    /// </summary>
    Icon,
    /// <summary>
    /// The small image is displayed next to the text.
    /// </summary>
    IconAndText,
    /// <summary>
    /// The button is displayed as text only.
    /// </summary>
    Text,
    /// <summary>
    /// The button is displayed as the large image only.
    /// </summary>
    LargeIcon
}

/// <summary>
/// Determines the button appearance in a drag and drop list.
/// </summary>
public enum ButtonListStyle
{
    /// <summary>
    /// The button is shown as its small image only.
    /// </summary>
    Icon,
    /// <summary>
    /// The button's small image is shown next to its text.
    /// </summary>
    IconTextRow,
    /// <summary>
    /// The button's large image is shown with its text below it.
    /// </summary>
    LargeIcon,
    /// <summary>
    /// The button's owner rendering method is invoked.
    /// </summary>
    Custom
}

/// <summary>
/// Sort options for buttons in a group.
/// </summary>
public enum GroupSortType
{
    /// <summary>
    /// Order the buttons in the order they were added.
    /// </summary>
    Default,
    /// <summary>
    /// Order the buttons by their Text property.
    /// </summary>
    Alphabetically,
    /// <summary>
    /// Order the buttons by their Priority property.
    /// </summary>
    ByPriority,
    /// <summary>
    /// Order the buttons by a custom rule.
    /// </summary>
    Custom
}
