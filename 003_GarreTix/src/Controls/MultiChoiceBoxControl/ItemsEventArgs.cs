/*
 * Event data carrying a list of options; both constructors copy the given items into a new list,
 * and the single-item one wraps it first.
 */
using System;
using System.Collections.Generic;

namespace GarreTix.Controls.MultiChoiceBoxControl;

public class ItemsEventArgs : EventArgs
{
    public List<MultiChoiceOption> Items { get; }

    public ItemsEventArgs(IEnumerable<MultiChoiceOption> items)
        => Items = new List<MultiChoiceOption>(items);

    public ItemsEventArgs(MultiChoiceOption item)
        : this(new[] { item })
    {
    }
}
