/*
 * Event arguments carrying list items, copied from the given sequence into a list of their own so
 * later changes to that sequence don't reach handlers.
 */
using System;
using System.Collections.Generic;

namespace GarreTix.Controls.EnhancedList;

public class ItemsMoveEventArgs : EventArgs
{
    private List<EnhancedListItem> movedItems;
    public List<EnhancedListItem> MovedItems
    {
        get { return this.movedItems; }
    }

    public ItemsMoveEventArgs(IEnumerable<EnhancedListItem> movedItems)
    {
        this.movedItems = new List<EnhancedListItem>(movedItems);
    }
}
