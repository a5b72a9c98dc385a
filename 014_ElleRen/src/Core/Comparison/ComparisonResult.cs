using System;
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

        /// <summary>
        /// The detail, nested ones included, whose content is <paramref name="item"/>; null when
        /// the comparison holds none for it.
        /// </summary>
        public ComparedItem GetDetailFor(object item)
        {
            return FindDetail(Details, item);
        }

        private static ComparedItem FindDetail(IEnumerable<ComparedItem> details, object item)
        {
            foreach (ComparedItem detail in details ?? Enumerable.Empty<ComparedItem>())
            {
                if (Equals(detail.Content, item))
                    return detail;
                ComparedItem nested = FindDetail(detail.Details, item);
                if (nested != null)
                    return nested;
            }
            return null;
        }

        /// <summary>
        /// Compares the items of the same key with <paramref name="compare"/>; an item that one
        /// side lacks is only on the other.
        /// </summary>
        internal static ComparisonResult CompareByKey<T>(Dictionary<string, T> leftItems, Dictionary<string, T> rightItems, ComparedItemType type,
            Func<T, string> getName, Func<T, T, ComparisonResult> compare)
        {
            ComparisonResult result = new ComparisonResult { OverallResult = ComparisonResultType.Identical };
            foreach (KeyValuePair<string, T> left in leftItems)
            {
                if (rightItems.TryGetValue(left.Key, out T right))
                {
                    ComparisonResult itemResult = compare(left.Value, right);
                    result.Details.Add(new ComparedItem(type, itemResult.OverallResult, getName(left.Value), left.Value, itemResult.Details) { OtherContent = right });
                }
                else
                {
                    result.Details.Add(new ComparedItem(type, ComparisonResultType.OnlyLeft, getName(left.Value), left.Value, null));
                }
            }
            foreach (KeyValuePair<string, T> right in rightItems.Where(x => !leftItems.ContainsKey(x.Key)))
            {
                result.Details.Add(new ComparedItem(type, ComparisonResultType.OnlyRight, getName(right.Value), right.Value, null));
            }
            if (result.Details.Any(x => x.Result != ComparisonResultType.Identical))
                result.OverallResult = ComparisonResultType.Different;
            return result;
        }
    }
}
