/*
 * Presents a split button's drop-down part as its own shortcut-key target. Use opens the
 * drop-down, and the target has no child targets.
 */
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonDropDownButtonPartWrapper : IShortcutKeysTarget {
	public bool CanBeActivated => true;
	public string Name => item.LocalizationName;
	/// <summary>
	/// The drop-down part's rectangle is shifted down by the top of the ribbon bar body.
	/// </summary>
	public Rectangle Bounds => DrawingUtils.OffsetRectangle(item.DropDownButtonBounds, 0, item.RibbonBarBody.Top);
	private readonly RibbonSplitButton item;

	public RibbonDropDownButtonPartWrapper(RibbonSplitButton item) {
		this.item = item;
	}

	public void Use() {
		item.OpenDropDown();
	}

	public IList<IShortcutKeysTarget> GetShortcutKeyItems() {
		return new List<IShortcutKeysTarget>();
	}
}
