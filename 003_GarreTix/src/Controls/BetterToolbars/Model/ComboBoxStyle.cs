namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Styles for the Combo Box (Text) tool.
/// </summary>
public enum ComboBoxStyle
{
    /// <summary>
    /// Enables editing of the main text box, but the display text of each list item is separate from its value.
    /// </summary>
    DropDown,
    /// <summary>
    /// The display text of each list item is the same as its value, but the user cannot type in a different value.
    /// </summary>
    DropDownList,
    List = DropDownList
}
