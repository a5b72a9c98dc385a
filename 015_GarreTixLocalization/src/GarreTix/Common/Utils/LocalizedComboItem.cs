/*
 * Builds a combo item whose text is the localized key, or, when includeValue is set, the localized
 * key with the object's string substituted for the "{@1}" placeholder.
 */
using GarreTix.Localization;

namespace GarreTix.Common.Utils
{
    public class LocalizedComboItem : ObjectComboItem
    {
        public LocalizedComboItem(SpecializedLocalizer localizer, string text, object obj, bool includeValue = false)
            : base(text, obj)
        {
            if (includeValue)
            {
                this.Text = localizer.Localize(text, obj.ToString());
            }
            else
            {
                this.Text = localizer.Get(text);
            }
        }
    }
}
