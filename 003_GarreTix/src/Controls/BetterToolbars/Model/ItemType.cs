namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Layout options for Tools.
/// </summary>
public enum ItemType
{
    /// <summary>
    /// The icon beside the Tool's Text.
    /// </summary>
    Default,
    /// <summary>
    /// One line of Tool Text, with a small Tool Icon above it.
    /// </summary>
    SmallIconButton,
    /// <summary>
    /// Two lines of Tool Text, with a large Tool Icon above it.
    /// </summary>
    LargeIconButton,
    /// <summary>
    /// A menu puts such an item (the default one, icon beside text) on a line of its own.
    /// </summary>
    DropDownButton = Default,
}
