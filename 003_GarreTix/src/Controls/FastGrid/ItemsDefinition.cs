using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid;

/// <summary>The items that a row's combo box editor offers.</summary>
public class ItemsDefinition : List<object>
{
    public ItemsDefinition(IEnumerable<object> items) : base(items)
    {
    }
}
