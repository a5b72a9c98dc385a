/*
 * Presents the drop-down half of a RibbonSplitButton as a shortcut-key target, next to the
 * command-button wrapper for the same item. Bounds come from the item's DropDownButtonBounds. Use
 * opens the drop-down rather than clicking. Like the other wrapper, it reads everything from the
 * item when asked.
 */
using System.Collections.Generic;
using System.Drawing;
using Ribbon.RibbonControl.ShortcutKeys;
using Ribbon.Utils;

namespace Ribbon.RibbonControl
{
    /// <summary>
    /// Wrapper for <see cref="RibbonSplitButton"/>'s drop-down button part
    /// </summary>
    public class RibbonDropDownButtonPartWrapper : IShortcutKeysTarget
    {
        private RibbonSplitButton item;

        public bool CanBeActivated { get { return true; } }

        public string Name
        {
            get
            {
                // Same value as the command-button wrapper, since both wrappers use the whole
                // split button's LocalizationName.
                return item.LocalizationName;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                // Uses the drop-down part's bounds with the same vertical argument, the body's
                // Top, so the two parts' rectangles match in form.
                return DrawingUtils.OffsetRectangle(item.DropDownButtonBounds,
                    0, item.RibbonBarBody.Top);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">Command button's split button item</param>        
        public RibbonDropDownButtonPartWrapper(RibbonSplitButton item)
        {
            this.item = item;
        }
        
        public void Use()
        {
            // Opens the menu without running the button's click action.
            item.OpenDropDown();
        }
        
        /// <summary>
        /// Returns an empty list
        /// </summary>
        public IList<IShortcutKeysTarget> GetShortcutKeyItems()
        {
            // A new empty list on each call, so this part exposes no nested shortcut targets.
            return new List<IShortcutKeysTarget>();
        }
    }
}
