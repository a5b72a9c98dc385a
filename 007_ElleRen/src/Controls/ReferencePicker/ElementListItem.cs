using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.ReferencePicker
{
    /// <summary>
    /// A project item (an element, a diagram ...) in a reference list: shown by its name on one
    /// line, the item itself as the tag.
    /// </summary>
    public class ElementListItem : OneLineListItem
    {
        public ElementListItem(IIdentifiableProjectItem item)
            : base(item?.Name ?? "", false, item)
        {
        }

        /// <summary>An item's name is no localization key.</summary>
        public override string LocalizationKey => null;
    }
}
