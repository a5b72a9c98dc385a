/*
 * Declares a menu control's settable localizer and tag, and the notices it receives for clicks,
 * submenu opening stages, localization and layout changes.
 */
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;

namespace GarreTix.Controls.BetterToolbars.Menu
{
    public interface IMenuControl
    {
        SpecializedLocalizer Localizer { get; set; }
        object? Tag { get; set; }

        void ItemClicked(Item item);
        void StartGroupOpening(Item subMenu);
        void GroupOpened(Item subMenu);
        void Localize(Item menu);
        void NotifyItemLayoutChange(Item item);
    }
}
