/*
 * Presents the command-button half of a RibbonSplitButton as a shortcut-key target, so it can be
 * handled apart from the drop-down half. Name and Bounds are read from the wrapped item on each
 * access. Use clicks the item, and the target always reports that it can be activated.
 */
using System.Collections.Generic;
using Ribbon.RibbonControl.ShortcutKeys;
using System.Drawing;
using Ribbon.Utils;

namespace Ribbon.RibbonControl
{
    /// <summary>
    /// Wrapper for <see cref="RibbonSplitButton"/>'s command button part
    /// </summary>
    public class RibbonCommandButtonPartWrapper : IShortcutKeysTarget
    {
        private RibbonSplitButton item;

        public bool CanBeActivated { get { return true; } }

        public string Name
        {
            get
            {
                return item.LocalizationName;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                // Only the vertical argument is nonzero, and it is the body's Top. The rectangle
                // is built afresh from the item on every access.
                return DrawingUtils.OffsetRectangle(item.ButtonBounds,
                    0, item.RibbonBarBody.Top);
            }
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">Command button's split button item</param>
        public RibbonCommandButtonPartWrapper(RibbonSplitButton item)
        {
            this.item = item;
        }
        
        public void Use()
        {
            item.PerformClick();
        }

        /// <summary>
        /// Returns an empty list
        /// </summary>
        public IList<IShortcutKeysTarget> GetShortcutKeyItems()
        {
            // Returns a new empty list each call, so this part has no nested targets, and callers
            // may change the list freely.
            return new List<IShortcutKeysTarget>();
        }
    }
}
