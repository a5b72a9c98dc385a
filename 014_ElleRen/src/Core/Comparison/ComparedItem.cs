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

        /// <summary>The item of the other side (the right one) where the two sides differ.</summary>
        public object OtherContent { get; set; }

        /// <summary>For a compared property, the property that differs; None for another item.</summary>
        public ElleRen.Core.Projecting.Comparison.PropertyKey PropertyKey { get; set; }

        /// <summary>For a compared property, the name of the property that differs, when it has one.</summary>
        public string PropertyTypeName { get; set; }

        /// <summary>Which side a conflict of the item is resolved to; None while it is not.</summary>
        public ConflictResolution ConflictResolution { get; set; }

        public bool ConflictSolved => ConflictResolution != ConflictResolution.None;

        /// <summary>The key of the item's icon in the project tree's icons: the name of its content's type.</summary>
        public string GetIconKey()
        {
            object content = Content ?? OtherContent;
            return content != null ? content.GetType().Name : Type.ToString();
        }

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
