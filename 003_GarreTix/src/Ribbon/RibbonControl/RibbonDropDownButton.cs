/*
 * Implements a ribbon button with an attached drop-down that shows either a generated menu of
 * items or a custom panel. Items may be fixed or come from a dynamic provider that is checked for
 * a newer data version on each read of Items. Setting Bounds recomputes the image, text, button
 * and arrow rectangles. CalculateLayout stacks the items vertically for the menu. A click on the
 * drop-down part, or the default action, opens the panel. A chosen menu item or a custom result is
 * passed on to the default action and to the events.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonDropDownButton : RibbonButton {
	private List<RibbonItem> items = [];
	private Rectangle textBounds;
	private Rectangle imageBounds;
	private Rectangle buttonBounds;
	private Rectangle dropDownButtonBounds;
	private Rectangle dropDownArrowBounds;
	private RibbonSplitButtonPart hoverPart;
	/// <summary>
	/// Last data version received from DynamicItemsProvider, used to tell whether the dynamic items
	/// must be rebuilt.
	/// </summary>
	private int dynamicDataVersion;
	private RibbonItem selectedItem;
	private IDropDownPanel customPanel;

	public event MenuItemEventHandler ItemClicked;
	public delegate void MenuItemEventHandler(object sender, MenuItemEventArgs e);
	/// <summary>
	/// The default action runs before the ItemClicked subscribers.
	/// </summary>
	protected virtual void OnItemClicked(MenuItemEventArgs e) {
		if(DefaultAction != null) {
			DefaultAction(new ActionInput(this, e.Item));
		}
		if(ItemClicked != null) {
			ItemClicked(this, e);
		}
	}

	public event ResultSetEventHandler ResultSet;
	public delegate void ResultSetEventHandler(object sender, CustomResultEventArgs e);
	protected virtual void OnResultSet(CustomResultEventArgs e) {
		// The ribbon bar is told about the new choice first, then the default action runs, then
		// the ResultSet subscribers.
		RibbonBar.OnRibbonItemChoiceChanged(new RibbonItemChoiceEventArgs(this, e.Result));
		if(DefaultAction != null) {
			DefaultAction(new ActionInput(this, e.Result));
		}
		if(ResultSet != null) {
			ResultSet(this, e);
		}
	}

	public override Rectangle Bounds {
		get => base.Bounds;
		set {
			base.Bounds = value;
			RecalculateInnerBounds();
		}
	}

	public Rectangle TextBounds { get => textBounds; set => textBounds = value; }
	public Rectangle ImageBounds { get => imageBounds; set => imageBounds = value; }
	public Rectangle ButtonBounds { get => buttonBounds; set => buttonBounds = value; }
	public Rectangle DropDownButtonBounds { get => dropDownButtonBounds; set => dropDownButtonBounds = value; }
	public Rectangle DropDownArrowBounds { get => dropDownArrowBounds; set => dropDownArrowBounds = value; }
	protected RibbonSplitButtonPart HoverPart { get => hoverPart; set => hoverPart = value; }
	public IDynamicItemsProvider DynamicItemsProvider { get; set; }

	public IList<RibbonItem> Items {
		get {
			// A provider version of -1 forces a rebuild on every read; otherwise items are rebuilt
			// only when the version differs from the cached one. Only items flagged as data items
			// are removed, so items added by hand stay. GetData writes the new version back
			// through ref.
			if(DynamicItemsProvider != null && (DynamicItemsProvider.CurrentDataVersion == -1 || dynamicDataVersion != DynamicItemsProvider.CurrentDataVersion)) {
				ClearDataItems();
				foreach(var dataItem in DynamicItemsProvider.GetData(ref dynamicDataVersion, RibbonBar.DeviceDpi)) {
					var ribbonItem = DataItemToRibbonItemConverter.Convert(dataItem);
					AddItem(ribbonItem);
				}
				UpdateLayout();
			}
			return items.AsReadOnly();
		}
		set {
			// The setter appends to the existing items and does not replace them.
			foreach(var item in value) {
				AddItem(item);
			}
		}
	}

	public RibbonItem SelectedItem { get => selectedItem; set => selectedItem = value; }

	public virtual IDropDownPanel CustomPanel {
		get => customPanel;
		set => customPanel = value;
	}

	public virtual Size CustomPanelUnscaledSize => Size.Empty;

	protected RibbonDropDownButton() { }

	public RibbonDropDownButton(string localizationName) : base(localizationName) { }

	public RibbonDropDownButton(string localizationName, AnyImage image, AnyImage simpleImage) : base(localizationName, image, simpleImage) { }

	public RibbonDropDownButton(RibbonDropDownButton ribbonDropDownButton) : base(ribbonDropDownButton) {
		// The copy shares the original's event subscribers and custom panel, but its items are
		// cloned, so each clone is owned by the new button.
		ItemClicked = ribbonDropDownButton.ItemClicked;
		ResultSet = ribbonDropDownButton.ResultSet;

		customPanel = ribbonDropDownButton.customPanel;
		textBounds = ribbonDropDownButton.textBounds;
		imageBounds = ribbonDropDownButton.imageBounds;
		buttonBounds = ribbonDropDownButton.buttonBounds;
		dropDownButtonBounds = ribbonDropDownButton.dropDownButtonBounds;
		dropDownArrowBounds = ribbonDropDownButton.dropDownArrowBounds;
		hoverPart = ribbonDropDownButton.hoverPart;
		selectedItem = ribbonDropDownButton.selectedItem;
		dynamicDataVersion = ribbonDropDownButton.dynamicDataVersion;
		DynamicItemsProvider = ribbonDropDownButton.DynamicItemsProvider;

		foreach(var item in ribbonDropDownButton.items) {
			AddItem(item.Clone());
		}
	}

	public override void Draw(PaintEventArgs e, PaintContext context) {
		Graphics g = e.Graphics;
		Rectangle borderBounds = new(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
		// Pressed look only when the mouse is down and still over the button; hover look when
		// either is true.
		if(IsMouseDown && context.HoverItem == this) {
			RibbonBar.Renderer.DrawPressedButton(g, Bounds);
		}
		else if(context.HoverItem == this || IsMouseDown) {
			RibbonBar.Renderer.DrawHoverButton(g, Bounds);
		}
		DrawButtonContent(g, Bounds);
		if(PermanentlyNotAvailable) {
			RibbonBar.Renderer.DrawPermanentlyNotAvailable(g, borderBounds);
		}
	}

	protected void DrawButtonContent(Graphics g, RectangleF drawingBounds) {
		DrawCommandIcon(g, Rectangle.Round(imageBounds));

		// Display types other than LargeIcon and SmallIconWithLabel leave format null and draw no
		// label. The arrow is still drawn.
		StringFormat format = null;
		if(CurrentDisplayType == ButtonDisplayType.LargeIcon) {
			format = new StringFormat {
				FormatFlags = StringFormatFlags.NoWrap,
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Center
			};
		}
		else if(CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel) {
			format = new StringFormat {
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Near
			};
		}

		if(CurrentDisplayType == ButtonDisplayType.LargeIcon || CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel) {
			// Two trailing spaces are appended to a multi-line label.
			if(HasMultiLineLabel) {
				g.DrawString(Label + "  ", RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), textBounds, format);
			}
			else {
				g.DrawString(Label, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), textBounds, format);
			}
		}
		CommonShapes.DrawDownArrow(g, RibbonBar.Style.ItemForeColor, dropDownArrowBounds);
		format?.Dispose();
	}

	private void RecalculateInnerBounds() {
		buttonBounds = bounds;
		dropDownButtonBounds = bounds;
		// LargeIcon stacks the image over the text and puts the drop-down part below the button
		// part. Other display types put the drop-down part to the right.
		if(CurrentDisplayType == ButtonDisplayType.LargeIcon) {
			buttonBounds.Height = imageBounds.Bottom - buttonBounds.Top + 2;
			dropDownButtonBounds.Y = buttonBounds.Bottom;
			dropDownButtonBounds.Height = bounds.Bottom - dropDownButtonBounds.Y;

			imageBounds = new Rectangle(bounds.X + (bounds.Width - ImageSize.Width) / 2, bounds.Y, ImageSize.Width, ImageSize.Height);
			if(HasMultiLineLabel) {
				textBounds = new Rectangle(bounds.X, imageBounds.Bottom, bounds.Width, bounds.Bottom - imageBounds.Bottom);

				int margin = (int)(1 * RibbonBar.ScaleFactor);
				dropDownArrowBounds = Rectangle.Round(DrawingUtils.DeflateRectangle(new Rectangle(bounds.Right - RibbonBar.ScaledDropDownButtonSize, textBounds.Bottom - RibbonBar.Style.ItemFont.Height, RibbonBar.ScaledDropDownButtonSize, RibbonBar.Style.ItemFont.Height), margin));
			}
			else {
				textBounds = new Rectangle(bounds.X, imageBounds.Bottom, bounds.Width, bounds.Height - imageBounds.Height - RibbonBar.ScaledDropDownButtonSize);

				int margin = (int)(1 * RibbonBar.ScaleFactor);
				dropDownArrowBounds = Rectangle.Round(DrawingUtils.DeflateRectangle(new Rectangle(textBounds.X, textBounds.Bottom, textBounds.Width, RibbonBar.ScaledDropDownButtonSize), margin));
			}
		}
		else {
			// The drop-down part is appended to the right, and bounds grows by its width. For
			// example, with bounds (0,0,40,22), a drop-down size of 12 and a 16x16 SmallIcon,
			// bounds becomes 52 wide. The image goes to x=12, y=3, and the text starts at x=30
			// with width 22.
			dropDownButtonBounds.X = buttonBounds.Right;
			dropDownButtonBounds.Width = RibbonBar.ScaledDropDownButtonSize;

			int margin = (int)(1 * RibbonBar.ScaleFactor);
			dropDownArrowBounds = Rectangle.Round(DrawingUtils.DeflateRectangle(dropDownButtonBounds, margin));
			bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width + dropDownButtonBounds.Width, bounds.Height);
			int imageOffsetX = CurrentDisplayType == ButtonDisplayType.SmallIcon ? (buttonBounds.Width - ImageSize.Width) / 2 : 0;
			imageBounds = new Rectangle(bounds.X+imageOffsetX, bounds.Y + (bounds.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
			int textOffsetX = imageBounds.Right + 2;
			textBounds = new Rectangle(textOffsetX, bounds.Y, bounds.Right - textOffsetX, bounds.Height);
		}
	}

	public override void CalculateLayout(Graphics g, PaintContext context) {
		base.CalculateLayout(g, context);
		RecalculateInnerBounds();
		// Visible items are stacked from (4,4), each below the previous. Buttons without a menu
		// display type are forced to MenuItem. For example, visible items 80x20 and 100x24 land at
		// y=4 and y=24.
		int maxWidth = 0;
		int height = 4;
		foreach(var item in items) {
			if(item.Visible) {
				item.Location = new Point(4, height);
				if(item is RibbonButton button) {
					if(button.DefaultDisplayType != ButtonDisplayType.MenuItem &&
					   button.DefaultDisplayType != ButtonDisplayType.LargeMenuItem &&
					   button.DefaultDisplayType != ButtonDisplayType.ThumbnailMenuItem) {
						button.CurrentDisplayType = ButtonDisplayType.MenuItem;
					}
					else {
						button.CurrentDisplayType = button.DefaultDisplayType;
					}
				}
				item.CalculateLayout(g, context);
				if(item.Size.Width > maxWidth) {
					maxWidth = item.Size.Width;
				}
				height += item.Size.Height;
			}
		}
		// A second pass gives every item, hidden ones included, the widest measured width, so in
		// the example both items become 100 wide.
		foreach(var item in items) {
			item.Size = new Size(maxWidth, item.Size.Height);
		}
	}

	public override void MouseDown(MouseEventArgs e) {
		base.MouseDown(e);
		// Because MouseMove always marks the drop-down part as hovered, any press after a move
		// opens the drop-down.
		if(hoverPart == RibbonSplitButtonPart.DropDownButton) {
			OpenDropDown();
		}
	}

	protected override float GetSecondLineAdditionSpaceWidth() {
		// Space kept on the second label line for the arrow, plus 2 pixels.
		return RibbonBar.ScaledDropDownButtonSize + 2;
	}

	public void OpenDropDown() {
		IDropDownPanel panel;
		// Item states are refreshed and the layout recomputed before the menu panel is built, so
		// it shows only items that are visible at that moment.
		if(CustomPanel == null) {
			UpdateItems(Items);
			UpdateLayout();
			panel = new DropDownMenuPanel(Items.Where(x => x.Visible)) { ItemHeight = RibbonBar.MenuItemHeight };
		}
		else {
			panel = CustomPanel;
			if(panel is Control c) {
				_ = c.Parent;
				// A custom panel control is moved into the ribbon bar and its size limits are
				// cleared. Its size is taken from DropDownPreferredSize or its current Size,
				// replaced by CustomPanelUnscaledSize when that is not empty, and then scaled for
				// the ribbon bar.
				c.Parent = RibbonBar;
				c.MinimumSize = new(0, 0);
				c.MaximumSize = new(0, 0);
				var size = (c as IDropDownPanel)?.DropDownPreferredSize ?? c.Size;
				if(!CustomPanelUnscaledSize.IsEmpty) {
					size = CustomPanelUnscaledSize;
				}
				c.Size = ApplicationRenderer.Scale(size, RibbonBar);
			}
		}
		panel.Button = this;
		// The panel opens below the button's lower-left corner.
		RibbonBar.ShowDropDown(panel, PointToScreen(new Point(bounds.Left, bounds.Bottom)), ToolStripDropDownDirection.BelowRight, true);
	}

	/// <summary>
	/// Each item's optional state, visibility and enabled updaters run against the ribbon bar's
	/// default context, with no extra argument.
	/// </summary>
	private void UpdateItems(IList<RibbonItem> items) {
		foreach(var item in items) {
			item.StateUpdater?.UpdateState(item, null, RibbonBar.DefaultContext);
			item.VisibilityStateUpdater?.UpdateState(item, null, RibbonBar.DefaultContext);
			item.EnabledStateUpdater?.UpdateState(item, null, RibbonBar.DefaultContext);
		}
	}

	public override void MouseMove(MouseEventArgs e) {
		base.MouseMove(e);
		hoverPart = RibbonSplitButtonPart.DropDownButton;
	}

	public override void MouseUp(MouseEventArgs e) {
		// Only clears the pressed flag; the base MouseUp is not called.
		if(IsMouseDown) {
			IsMouseDown = false;
		}
	}

	public RibbonItem AddItem(RibbonItem item) {
		item.Owner = this;
		items.Add(item);
		return item;
	}

	internal void ClickItem(RibbonItem item) {
		SelectedItem = item;
		OnItemClicked(new MenuItemEventArgs(item));
	}

	public void SetResult(object result) {
		OnResultSet(new CustomResultEventArgs(result));
	}

	public override RibbonItem Clone() => new RibbonDropDownButton(this);

	internal override void Offset(int x, int y) {
		base.Offset(x, y);
		buttonBounds.Offset(x, y);
		dropDownButtonBounds.Offset(x, y);
		dropDownArrowBounds.Offset(x, y);
		textBounds.Offset(x, y);
		// All inner rectangles move with the button so they stay aligned with Bounds.
		imageBounds.Offset(x, y);
	}

	private void Clear() {
		foreach(var item in items) {
			item.Owner = null;
		}
		items.Clear();
	}

	private void ClearDataItems() {
		// The loop runs over a copy because removing from the list being enumerated would throw
		// InvalidOperationException.
		foreach(var item in new List<RibbonItem>(items)) {
			if(item.IsDataItem) {
				item.Owner = null;
				items.Remove(item);
			}
		}
	}

	private void UpdateLayout() {
		using Bitmap bitmap = new(1, 1);
		using Graphics graphics = Graphics.FromImage(bitmap);
		CalculateLayout(graphics, new(RibbonBar));
	}

	protected override void DoDefaultAction() {
		OpenDropDown();
	}
}
