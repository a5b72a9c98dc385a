/*
 * Exposes the command part of a split button as a shortcut-key target that clicks the button when
 * used and has no child targets.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;


namespace GarreTix.Ribbon.RibbonControl;

public class RibbonCommandButtonPartWrapper : IShortcutKeysTarget
{
    private readonly RibbonSplitButton item;
    public bool CanBeActivated { get { return true; } }
    public string Name { get { return item.LocalizationName; } }
    /// <summary>
    /// The button-part bounds, shifted down by the ribbon body's top.
    /// </summary>
    public Rectangle Bounds { get { return DrawingUtils.OffsetRectangle(item.ButtonBounds, 0, item.RibbonBarBody.Top); } }

    public RibbonCommandButtonPartWrapper(RibbonSplitButton item)
    {
        this.item = item;
    }

    public void Use()
    {
        item.PerformClick();
    }

    public IList<IShortcutKeysTarget> GetShortcutKeyItems()
    {
        return new List<IShortcutKeysTarget>();
    }
}
