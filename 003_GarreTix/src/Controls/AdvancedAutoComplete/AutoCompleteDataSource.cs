using System.Collections.Generic;

namespace GarreTix.Controls.AdvancedAutoComplete
{
    /// <summary>
    /// A source of auto-complete suggestions: the auto-complete list asks each source of its target
    /// for the items that match the typed text.
    /// </summary>
    public abstract class AutoCompleteDataSource
    {
        public abstract List<AutoCompleteItem> GetItems(string text);
    }
}
