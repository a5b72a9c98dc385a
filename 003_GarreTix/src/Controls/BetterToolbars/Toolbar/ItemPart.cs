/*
 * Distinguishes a toolbar item's main area from its drop-down button part.
 */
namespace GarreTix.Controls.BetterToolbars.Toolbar;

public enum ItemPart
{
    Main,
    DropDownButton
}
