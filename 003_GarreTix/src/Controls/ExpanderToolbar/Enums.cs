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
    Far,
    /// <summary>
    /// The toolbar items fill the width of the control.
    /// </summary>
    Stretch,
    /// <summary>
    /// The name the designer files use for Near.
    /// </summary>
    Left = Near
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
    Custom,
    /// <summary>
    /// The names the program's tool groups use for the styles above: icons only, icon and text
    /// in a row, or large icons.
    /// </summary>
    Icons = Icon, IconOnly = Icon, Small = Icon, SmallImages = Icon, SmallIconTile = Icon, Grid = Icon,
    Palette = Icon, Images = Icon, Tile = Icon, Horizontal = Icon, FlowDown = Icon,
    IconAndName = IconTextRow, IconAndText = IconTextRow, IconImageAndCaption = IconTextRow, IconsWithLabel = IconTextRow,
    List = IconTextRow, SingleColumn = IconTextRow, SmallImagesWithText = IconTextRow, SmallWithText = IconTextRow,
    TextAndImage = IconTextRow, Full = IconTextRow, Tool = IconTextRow, Wide = IconTextRow,
    Large = LargeIcon, LargeIcons = LargeIcon, LargeIconsWithText = LargeIcon, UseLargeIcons = LargeIcon,
    OneColumnImageWithoutCaption = LargeIcon, TileStyled = LargeIcon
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
