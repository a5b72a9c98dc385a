/*
 * Eight positions for an autocomplete list: below, above, beside, with corners.
 */
namespace GarreTix.Controls.AdvancedAutoComplete;

public enum AutoCompleteListPosition
{
    Down,
    DownLeft,
    DownRight,
    Up,
    UpLeft,
    UpRight,
    Left,
    Right
}
