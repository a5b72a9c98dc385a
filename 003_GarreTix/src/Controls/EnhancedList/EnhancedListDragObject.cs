using System;
using System.Collections.Generic;

namespace GarreTix.Controls.EnhancedList;

/// <summary>
/// This class is used when drag/dropping items, to permit drops only onto likely targets.
/// </summary>
[Serializable]
public class EnhancedListDragObject
{
    public string ListBoxTypeName { get; set; }

    private List<EnhancedListItem> items = new List<EnhancedListItem>();
    /// <summary>
    /// The list of items involved in the drag operation.
    /// </summary>
    public List<EnhancedListItem> Items
    {
        get { return items; }
        set { items = value; }
    }

    /// <summary>
    /// The items are copied into a new list, so later changes to the caller's collection do not
    /// change what is being dragged. The list box type name is kept so a drop target can refuse
    /// drags that come from other kinds of list.
    /// </summary>
    public EnhancedListDragObject(string listBoxType, IEnumerable<EnhancedListItem> items)
    {
        this.ListBoxTypeName = listBoxType;
        this.items = new List<EnhancedListItem>(items);
    }
}
