using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// The outcome of a comparison: its overall result and the compared items, each with its own
    /// nested details.
    /// </summary>
    public class ComparisonResult
    {
        public ComparisonResultType OverallResult { get; set; }

        public List<ComparedItem> Details { get; set; } = new List<ComparedItem>();

        /// <summary>
        /// Counts the items of the given type and result, nested details included.
        /// </summary>
        public int GetItemsCount(ComparedItemType type, ComparisonResultType result)
        {
            return Details.Sum(x => x.GetItemsCount(type, result));
        }
    }
}
