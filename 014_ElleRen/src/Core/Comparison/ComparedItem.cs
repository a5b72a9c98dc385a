using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// One compared item (a folder, diagram, element or property), its result and the compared
    /// items within it.
    /// </summary>
    public class ComparedItem
    {
        public ComparedItemType Type { get; set; }

        public ComparisonResultType Result { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The item as it stands on the side it was taken from.
        /// </summary>
        public object Content { get; set; }

        public ComparedItem Parent { get; set; }

        public List<ComparedItem> Details { get; }

        public ComparedItem(ComparedItemType type, ComparisonResultType result, string name, object content, List<ComparedItem> details)
        {
            Type = type;
            Result = result;
            Name = name;
            Content = content;
            Details = details ?? new List<ComparedItem>();
            foreach (ComparedItem detail in Details)
            {
                detail.Parent = this;
            }
        }

        public int GetItemsCount(ComparedItemType type, ComparisonResultType result)
        {
            return (Type == type && Result == result ? 1 : 0) + Details.Sum(x => x.GetItemsCount(type, result));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
