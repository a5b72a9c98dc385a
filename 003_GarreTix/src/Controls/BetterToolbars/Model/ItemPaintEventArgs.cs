/*
 * Paint event data carrying the item, the menu control drawing it and the Graphics surface that
 * Paint handlers render onto.
 */
using GarreTix.Controls.BetterToolbars.Menu;

namespace GarreTix.Controls.BetterToolbars.Model;

public class ItemPaintEventArgs(IMenuControl ownerControl, Item item, Graphics graphics) : EventArgs
{
    public IMenuControl OwnerControl { get; } = ownerControl;

    public Item Item { get; } = item;

    public Graphics Graphics { get; } = graphics;
}
