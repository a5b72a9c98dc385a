/*
 * Four GUI styles; Menu and MdiWindows are aliases of ClassicMenu (1), not styles of their own.
 */
namespace GarreTix.Common.Gui;

public enum GuiStyle
{
    Ribbon,
    ClassicMenu,
    CompactedSmartRibbon,
    LargeSmartRibbon,
    Menu = ClassicMenu,
    MdiWindows = ClassicMenu
}
