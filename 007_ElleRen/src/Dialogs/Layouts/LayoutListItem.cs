/*
 * Represents one tile in the layout choice list: an image item that also carries an
 * AutoLayoutType.
 */
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Layouts;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Layouts
{
    public class LayoutListItem : ImageListItem
    {
        public AutoLayoutType LayoutType { get; set; }

        public LayoutListItem()
        {
        }

        public LayoutListItem(string text) : base(text)
        {
        }

        /// <summary>
        /// Passes null as the base's last argument and leaves LayoutType at its default.
        /// </summary>
        public LayoutListItem(string text, bool isChecked, AnyImage image)
            : base(text, isChecked, image, null)
        {
        }
        /// <summary>
        /// Passes the layout type to the base, where LayoutChoiceForm reads it back through
        /// SelectedValue, and also stores it in LayoutType.
        /// </summary>
        public LayoutListItem(string text, bool isChecked, AutoLayoutType layoutType, AnyImage image)
            : base(text, isChecked, image, layoutType)
        {
            LayoutType = layoutType;
        }
    }
}
