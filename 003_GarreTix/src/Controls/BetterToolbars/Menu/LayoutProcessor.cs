using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.BetterToolbars.Menu
{
	/// <summary>
	/// Helper class to assist in calculating layout of menus and toolbars
	/// </summary>
	public class LayoutProcessor
	{
		/// <summary>
		/// Unscaled border added above the first item and below the last item of a popup.
		/// </summary>
		private const int popupBorder = 4;

		/// Scaled values for the menus
		public int ScaledIconSize { get; private set; }
		public int ScaledLargeIconSize { get; private set; }
		public int ScaledIconOffset { get; private set; }
		public int ScaledDropDownButtonSize { get; private set; }
		public int ScaledVerticalItemOffset { get; private set; }
		public int ScaledHorizontalItemOffset { get; private set; }
		public int ScaledSeparatorSize { get; private set; }
		public int ScaledDefaultTextBoxWidth { get; private set; }
		public int ScaledArrowSize { get; private set; }
		public int ScaledShortcutKeysOffsetFromText { get; private set; }
		public Padding ScaledDefaultPanelPadding { get; private set; }
		public int ScaledToolbarRowOffset { get; private set; }
		public Padding ScaledDefaultItemPadding { get; private set; }

		/// Unscaled values
		public int Dpi { get; set; } = 96;
		public int IconSize { get; set; } = 20;
		public int LargeIconSize { get; set; } = 32;
		public int IconOffset { get; set; } = 6;
		public int DropDownButtonSize { get; set; } = 16;
		public int VerticalItemOffset { get; set; } = 0;
		public int HorizontalItemOffset { get; set; } = 0;
		public int SeparatorSize { get; set; } = 2;
		public int DefaultTextBoxWidth { get; set; } = 50;
		public int ArrowSize { get; set; } = 8;
		public int ShortcutKeysOffsetFromText { get; set; } = 20;
		public Padding DefaultPanelPadding { get; set; } = new Padding(4);
		public int ToolbarRowOffset { get; set; } = 4;
		public Padding DefaultItemPadding { get; set; } = new Padding(4);
		public Rendering.Style Style { get; set; } = new Rendering.Style();

		public LayoutProcessor()
		{
		}

		public LayoutProcessor(Rendering.Style style)
		{
			Style = style;
		}

		/// <summary>
		/// This routine is called first before any drawing is done. layoutProcessor.DoLayout sets up
		/// the bounds of each menu item.
		/// </summary>
		/// <param name="g">Graphics to use for measuring text</param>
		/// <param name="items">Items to layout</param>
		public void DoVerticalMenuLayout(Control targetControl, Graphics g, List<Model.Item> items)
		{
			UpdateScaling(targetControl);

			ProcessItems(targetControl, g, items);
		}

		/// <summary>
		/// Scales each base size by DeviceDpi/96, truncating; at 144 DPI, IconSize 20 becomes 30
		/// and ArrowSize 8 becomes 12, while at 120 DPI SeparatorSize 2 becomes 2.
		/// </summary>
		private void UpdateScaling(Control control)
		{
            Dpi = control.DeviceDpi;
            float scale = Dpi / 96f;

			ScaledIconSize = (int)(IconSize * scale);
			ScaledLargeIconSize = (int)(LargeIconSize * scale);
			ScaledIconOffset = (int)(IconOffset * scale);
			ScaledDropDownButtonSize = (int)(DropDownButtonSize * scale);
			ScaledVerticalItemOffset = (int)(VerticalItemOffset * scale);
			ScaledHorizontalItemOffset = (int)(HorizontalItemOffset * scale);
			ScaledSeparatorSize = (int)(SeparatorSize * scale);
			ScaledDefaultTextBoxWidth = (int)(DefaultTextBoxWidth * scale);
			ScaledDefaultPanelPadding = Common.Utils.ScalingHelper.ZoomPadding(DefaultPanelPadding, scale);
			ScaledDefaultItemPadding = Common.Utils.ScalingHelper.ZoomPadding(DefaultItemPadding, scale);
			ScaledArrowSize = (int)(ArrowSize * scale);
			ScaledShortcutKeysOffsetFromText = (int)(ShortcutKeysOffsetFromText * scale);
			ScaledToolbarRowOffset = (int)(ToolbarRowOffset * scale);
		}

		/// <summary>
		/// This routine is called first before any drawing is done. layoutProcessor.DoLayout sets up
		/// the bounds of each menu item.
		/// </summary>
		/// <param name="g">Graphics to use for measuring text</param>
		/// <param name="group">Group with items to layout</param>
		public void DoVerticalMenuLayout(Control targetControl, Graphics g, Model.Item group)
		{
			UpdateScaling(targetControl);

			ProcessGroup(targetControl, g, group);
		}

		/// <summary>
		/// Process all items in the group
		/// </summary>
		/// <param name="g">Graphics to use for measuring text</param>
		/// <param name="items">Items to process</param>
		/// <returns>Size of the calculated bounds</returns>
		private Size ProcessItems(Control targetControl, Graphics g, IEnumerable<Model.Item> items)
		{
			int scaledPopupBorder = Common.Utils.ScalingHelper.ScaleNormalized(popupBorder, targetControl);

			int width = 0;
			int x = 0;
			int y = scaledPopupBorder;
			int maxY = y;
			float scale = Common.Utils.ScalingHelper.GetFontZoom(targetControl);
			Font fontToUse = Common.Utils.ScalingHelper.ZoomFont(Style.Font, scale)!;

			// Calculate the width of the widest shortcut key string
			int shortcutKeysWidth = 0;
			// First pass: the widest shortcut string across visible items sets one shared column
			// width, so shortcuts line up in every row.
			foreach (Model.Item item in items)
			{
				if (item.Visible)
				{
					Font itemFontToUse = Common.Utils.ScalingHelper.ZoomFont(item.Font, scale) ?? fontToUse;

					string str = Common.Gui.Utils.ShortcutKeysUtils.KeysToString(item.ShortcutKeys);
					SizeF measuredSize = g.MeasureString(str, itemFontToUse);
					if (measuredSize.Width > shortcutKeysWidth)
					{
						shortcutKeysWidth = (int)Math.Round(measuredSize.Width);
					}
				}
			}
			// A gap is added only when some item has a shortcut; at 96 DPI a 40-pixel string gives
			// 40 + 5 + 20 = 65.
			if (shortcutKeysWidth > 0)
			{
				shortcutKeysWidth += 5 + ScaledShortcutKeysOffsetFromText;
			}


			// Process all the menu items
			int widestWidth = 0;
			foreach (Model.Item item in items)
			{
				if (item.Visible)
				{
					// Check whether this item is a popup item, in which case we need to align it as such
					// Basically we enter a new line
					if (item.ItemType == Model.ItemType.DropDownButton && maxY != y)
					{
						x = 0;
						y = maxY;
					}

					Font itemFontToUse = Common.Utils.ScalingHelper.ZoomFont(item.Font, scale) ?? fontToUse;

					SizeF captionSize = item.ShowText
						? g.MeasureString(item.Caption, itemFontToUse)
						: new SizeF();
					// The 5 extra pixels keep the measured text from being clipped at its right
					// edge.
					int captionWidth = item.ShowText ? (int)Math.Round(captionSize.Width) + 5 : 0;
					Padding itemPadding = ScaledDefaultItemPadding;
					int iconSize = item.ItemType == Model.ItemType.LargeIconButton
						? ScaledLargeIconSize
						: ScaledIconSize;
					int height = Math.Max((int)captionSize.Height, iconSize) + itemPadding.Vertical;
					// Shortcut space is reserved only on drop-down buttons that show text, so
					// other items stay narrow.
					int itemWidth = captionWidth + iconSize + (item.ShowText ? ScaledIconOffset : 0) + (item.ShowText && item.ItemType == Model.ItemType.DropDownButton ? shortcutKeysWidth : 0) + itemPadding.Horizontal;

					// Do the size of the bounding rectangle
					// Separators are a special case
					if (item is Model.SeparatorItem)
					{
						// Separators keep the computed width but take their height from the
						// separator size.
						height = ScaledSeparatorSize + itemPadding.Vertical;
					}

					item.Bounds = new Rectangle(x, y, itemWidth, height);
					item.IconBounds = new Rectangle(x + itemPadding.Left, y + itemPadding.Top, iconSize, iconSize);

					if (item.ShowText)
					{
						int indent = itemPadding.Left + iconSize + ScaledIconOffset;
						item.TextBounds = new Rectangle(x + indent, y + itemPadding.Top, captionWidth, height - itemPadding.Horizontal);
					}

					if (item.Bounds.Right > widestWidth)
					{
						widestWidth = item.Bounds.Right;
					}

					// Move down for next time
					if (item.ItemType == Model.ItemType.DropDownButton)
					{
						y += height + ScaledVerticalItemOffset;
						maxY = y;
					}
					else
					{
						x += itemWidth;
						maxY = y + height + ScaledVerticalItemOffset;
					}
				}
			}

			// Resize the arrow bounds. We can't do this in the loop because the width
			// isn't known until the entire loop is ran.
			int scaledArrowSizeBuffer = ScaledArrowSize;
			widestWidth += scaledArrowSizeBuffer * 2;
			foreach (Model.Item item in items)
			{
				if (item.Visible && item.ItemType == Model.ItemType.DropDownButton)
				{
					// Every drop-down button is stretched to the common width, so highlights span
					// the whole popup.
					item.Bounds = new Rectangle(item.Bounds.X, item.Bounds.Y, widestWidth, item.Bounds.Height);

					// Position the shortcut keys
					item.ShortcutKeysBounds = new Rectangle(
						item.Bounds.Width - shortcutKeysWidth - scaledArrowSizeBuffer * 2 + ScaledShortcutKeysOffsetFromText,
						item.TextBounds.Top,
						shortcutKeysWidth,
						item.TextBounds.Height);

					if (item.IsGroup)
					{
						// The arrow sits in the reserved strip at the right, centred vertically,
						// half as wide as it is tall.
						item.ArrowBounds = new Rectangle(item.Bounds.Right - scaledArrowSizeBuffer * 2,
							item.Bounds.Y + (item.Bounds.Height - scaledArrowSizeBuffer) / 2,
							scaledArrowSizeBuffer / 2,
							scaledArrowSizeBuffer);
					}
				}
			}

			// Return the height and the width
			return new Size(widestWidth, y + scaledPopupBorder);
		}

		private void ProcessGroup(Control targetControl, Graphics g, Model.Item group)
		{
			// Manual dropdown control
			if (group.DropDownControl == null)
			{
				Size bounds = ProcessItems(targetControl, g, group.Items);

				// Self-processed control
				group.GroupBounds = new Rectangle(0, 0, bounds.Width, bounds.Height);
			}
			else
			{
				// Custom control
				Size preferredSize = group.DropDownControl.MinimumSize;

				// A custom control with no minimum size uses its current size unscaled; a set
				// minimum size is DPI-scaled.
				if (preferredSize.IsEmpty)
				{
					preferredSize = group.DropDownControl.Size;
				}
				else
				{
					// Scale the size properly
					preferredSize = Common.Gui.Rendering.ApplicationRenderer.Scale(preferredSize, targetControl);
				}

				group.GroupBounds = new Rectangle(0, 0, preferredSize.Width, preferredSize.Height);
			}
		}


		#region Horizontal menu layout

		/// <summary>
		/// Layout the top-level menus for a horizontal menu
		/// </summary>
		/// <param name="g">Graphics to use for calculating layout</param>
		/// <param name="menu">Menu group to layout</param>
		/// <param name="bounds">Menu bounds</param>
		public void DoHorizontalBarLayout(Control targetControl, Graphics g, Model.Item menu, Rectangle bounds)
		{
			if (menu == null)
			{
				return;
			}
			UpdateScaling(targetControl);

			float scale = Common.Utils.ScalingHelper.GetFontZoom(targetControl);
			Font fontToUse = Common.Utils.ScalingHelper.ZoomFont(Style!.Font, scale)!;
			int leftx = ScaledDefaultPanelPadding.Left;
			int y = ScaledDefaultPanelPadding.Top;
			// All top-level items share the bar height minus the vertical panel padding.
			int height = bounds.Height - ScaledDefaultPanelPadding.Vertical;

			// Position all menu items in a horizontal list
			foreach (Model.Item item in menu.Items)
			{
				if (item.Visible)
				{
					Font itemFontToUse = Common.Utils.ScalingHelper.ZoomFont(item.Font, scale) ?? fontToUse;
					SizeF size = g.MeasureString(item.Caption, itemFontToUse);

					item.Bounds = new Rectangle(leftx, y, (int)size.Width + 5, height);
					item.TextBounds = item.Bounds;

					leftx += item.Bounds.Width;
				}
			}
		}
		#endregion

		#region Toolbar layout

		public void DoToolbarLayout(Control targetControl, Graphics g, Model.Item group, Rectangle bounds, bool wrap, bool autoHeight)
		{
			if (group == null)
			{
				return;
			}
			UpdateScaling(targetControl);

			float scale = Common.Utils.ScalingHelper.GetFontZoom(targetControl);
			Font fontToUse = Common.Utils.ScalingHelper.ZoomFont(Style!.Font, scale)!;
			// Used to scale the per-item widths of combo and text boxes, which are given in
			// unscaled pixels.
			float dpiScalingFactor = targetControl.DeviceDpi / 96f;

			// topx holds the horizontal position and leftx the vertical one, despite their names.
			int topx = bounds.X + ScaledDefaultPanelPadding.Top;
			int leftx = bounds.Y + ScaledDefaultPanelPadding.Left;
			int height;

			// Wrapping or auto-height toolbars use a row height of one icon plus item padding
			// instead of filling the bounds.
			if (wrap || autoHeight)
			{
				height = ScaledDefaultItemPadding.Vertical + ScaledIconSize;
			}
			else
			{
				height = bounds.Height - ScaledDefaultPanelPadding.Vertical;
			}

			// Position all menu items in a horizontal list
			foreach (Model.Item item in group.Items)
			{
				if (item.Available)
				{
					if (item is Model.SeparatorItem)
					{
						item.Bounds = new Rectangle(topx, leftx, ScaledSeparatorSize + ScaledDefaultItemPadding.Horizontal, height);
						topx += item.Bounds.Width;
					}

					else if (item is Model.ComboBoxItem cbi)
					{
						// A null Width falls back to DefaultTextBoxWidth before DPI scaling; the
						// drop-down button is carved from the right edge and the text area is
						// inset 2 pixels.
						Rectangle rect = new(topx, leftx, (int)((cbi.Width ?? DefaultTextBoxWidth) * dpiScalingFactor) + ScaledDefaultItemPadding.Horizontal, height);
						cbi.Bounds = rect;
						cbi.DropDownButtonBounds = new Rectangle(cbi.Bounds.Right - ScaledDropDownButtonSize, leftx, ScaledDropDownButtonSize, height);
						rect.Inflate(-2, -2);
						rect.Width -= cbi.DropDownButtonBounds.Width;
						cbi.TextBounds = rect;
						topx += cbi.Bounds.Width;
					}

					else if (item is Model.TextBoxItem tbi)
					{
						Rectangle rect = new(topx, leftx, (int)((tbi.Width ?? DefaultTextBoxWidth) * dpiScalingFactor) + ScaledDefaultItemPadding.Horizontal, height);
						item.Bounds = rect;
						rect.Inflate(-2, -2);
						item.TextBounds = rect;
						topx += item.Bounds.Width;
					}
					else
					{
						// Measure size of the caption to find the minimal width
						Font itemFontToUse = Common.Utils.ScalingHelper.ZoomFont(item.Font, scale) ?? fontToUse;
						SizeF size = g.MeasureString(item.Caption, itemFontToUse);
						Rectangle itemRect = new Rectangle(topx, leftx, ScaledDefaultItemPadding.Left, height);
						int indent = ScaledDefaultItemPadding.Left;

						// Add icon if the item has one
						if (item.ShowIcon)
						{
							itemRect.Width += (ScaledIconSize + (item.ShowText ? ScaledIconOffset : 0));
							item.IconBounds = new Rectangle(itemRect.X + indent, itemRect.Y + (itemRect.Height - ScaledIconSize) / 2, ScaledIconSize, ScaledIconSize);
							indent += item.IconBounds.Width + (item.ShowText ? ScaledIconOffset : 0);
						}
						else
						{
							item.IconBounds = new Rectangle(itemRect.X + indent, itemRect.Y, 0, 0);
						}

						// Add text label if the flag is on (by default it is)
						if (item.ShowText)
						{
							int textWidth = (int)(size.Width + 1);
							itemRect.Width += textWidth;
							item.TextBounds = new Rectangle(itemRect.X + indent, itemRect.Y + ScaledDefaultItemPadding.Top, textWidth, itemRect.Height - ScaledDefaultItemPadding.Vertical);
							indent += textWidth;
						}

						// Add arrow if it is a split button
						indent += ScaledDefaultItemPadding.Right;
						itemRect.Width += ScaledDefaultItemPadding.Right;
						if (item is Model.SplitButton splitButton)
						{
							splitButton.ArrowBounds = new Rectangle(itemRect.X + indent, itemRect.Y, ScaledDropDownButtonSize, itemRect.Height);
							itemRect.Width += ScaledDropDownButtonSize;
						}
						else if (item is Model.DropDownButton ddb)
						{
							ddb.ArrowBounds = new Rectangle(itemRect.X + indent, itemRect.Y, ScaledDropDownButtonSize, itemRect.Height);
							itemRect.Width += ScaledDropDownButtonSize;
						}

						item.Bounds = itemRect;
						topx += item.Bounds.Width;

						// Only items of the final branch can wrap; an item that passes the right
						// edge moves to the start of the next row, offset by row height plus row
						// spacing.
						if (wrap && topx > bounds.Width)
						{
							topx = bounds.X + ScaledDefaultPanelPadding.Top;

							leftx += height + ScaledToolbarRowOffset;

							// Move this item back to the top.
							Point oldLocation = item.Bounds.Location;
							Point newLocation = new Point(topx - oldLocation.X, leftx - oldLocation.Y);
							// Offsets the item by the difference between its old and new
							// positions.
							item.Offset(newLocation.X, newLocation.Y);

							topx += item.Bounds.Width;

							// An item wider than the whole row still takes its own row, and the
							// next item starts on a fresh line.
							if (topx > bounds.Width)
							{
								topx = bounds.X + ScaledDefaultPanelPadding.Top;
								leftx += height + ScaledToolbarRowOffset;
							}
						}
					}
				}
			}
		}
		#endregion

	}
}
