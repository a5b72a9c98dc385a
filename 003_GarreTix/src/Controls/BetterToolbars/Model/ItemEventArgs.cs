/*
 * Event data naming the item involved and the menu control it was raised for, which may be null.
 */
using GarreTix.Controls.BetterToolbars.Menu;

namespace GarreTix.Controls.BetterToolbars.Model;

public class ItemEventArgs(IMenuControl? ownerControl, Item item) : EventArgs
{
    public IMenuControl? OwnerControl { get; } = ownerControl;

    public Item Item { get; } = item;
}
