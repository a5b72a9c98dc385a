/*
 * Represents one tab in the ribbon header strip and forwards caption, visibility and shortcut
 * targets to its RibbonTab. CalculateLayout sets HeaderBounds from the measured caption.
 * DrawHeader paints the hover or page background through the bar's renderer, then the caption in a
 * colour chosen from the bar's style. Use switches the active tab, closes an already open page
 * tab, or shows the floating ribbon while the bar is collapsed. The mouse handlers track whether
 * the pointer is over the menu part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;

namespace GarreTix.Ribbon.RibbonControl
{
	public class RibbonTabHeader : RibbonHeaderItem
	{
		public RibbonTab Tab { get; set; }

		public override bool Visible
		{
			// A tab in a context group shows only while that group is visible. Tab is dereferenced
			// without a null check, so it must be set.
			get => base.Visible && (Tab.ContextGroup == null || Tab.ContextGroup.Visible);
			set => base.Visible = value;
		}

		public override RibbonBarHeader Owner => Tab?.RibbonBar?.Header;

		public override string Caption
		{
			get => Tab.Caption;
			set => Tab.Caption = value;
		}


		/// <summary>True while the mouse is over the menu part of a tab that has a menu.</summary>
		public bool MenuButtonHover { get; private set; }

		public RibbonTabHeader(RibbonTab tab) : base(tab.Caption)
		{
			Tab = tab;
		}

		public override void DrawHeader(PaintEventArgs e)
		{
			// Nothing is drawn until the header belongs to a bar and has non-empty bounds.
			if (Owner == null || RibbonBar == null || HeaderBounds.IsEmpty)
				return;

			Graphics g = e.Graphics;

			// Hover backgrounds apply only to a non-active tab. Otherwise a page tab gets its
			// plain page background and an ordinary tab gets none.
			if (Owner.HoverTab == this && Owner.ActiveTab != Tab)
			{
				if (Tab.IsPageTab)
					RibbonBar.Renderer.DrawHoverTabPageHeader(g, HeaderBounds);
				else
					RibbonBar.Renderer.DrawHoverTabHeader(g, HeaderBounds);
			}
			else if (Tab.IsPageTab)
			{
				RibbonBar.Renderer.DrawTabPageHeader(g, HeaderBounds);
			}

			Brush brush;
			if (Tab.IsPageTab)
			{
				if (RibbonBar.ActiveTab == Tab)
					brush = new SolidBrush(RibbonBar.Style.ActiveTabPageForeColor);
				else
					brush = new SolidBrush(RibbonBar.Style.TabPageForeColor);
			}
			else if (RibbonBar.ActiveTab == Tab)
				brush = new SolidBrush(RibbonBar.Style.ActiveTabForeColor);
			else if (RibbonBar.IsParentFormActive)
				brush = new SolidBrush(RibbonBar.Style.TabForeColor);
			else
				brush = new SolidBrush(RibbonBar.Style.InactiveFormTabForeColor);

			var strFormat = new StringFormat()
			{
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisCharacter,
				FormatFlags = StringFormatFlags.NoWrap
			};
			g.DrawString(Caption, RibbonBar.Style.TabFont, brush, HeaderBounds, strFormat);
		}

		public override void Use()
		{
			base.Use();

			if (Tab.IsPageTab && RibbonBar.ActiveTab == Tab)
			{
				RibbonBar.ClosePage();
				return;
			}

			RibbonTab activeTab = RibbonBar.ActiveTab;
			RibbonBar.ActiveTab = Tab;

			// If the owned floating ribbon closed less than 50 ms ago and the active tab did not
			// change, this returns without reopening it.
			if (DateTime.Now.Subtract(RibbonBar.OwnedFloatingRibbonClosedTime).TotalMilliseconds < 50 && RibbonBar.ActiveTab == activeTab)
				return;

			if (RibbonBar.IsCollapsed && !Tab.IsPageTab)
			{
				// The shortcut-key display state is captured first, so the keys are shown again
				// after the floating tab opens if they were visible before.
				bool shortcutKeysDisplayed = RibbonBar.ShortcutKeysManager.ShortcutKeysDisplayed;
				RibbonBar.ShowFloatingRibbonTab(RibbonBar.ActiveTab);

				if (shortcutKeysDisplayed)
					RibbonBar.ShortcutKeysManager.Show();
			}
		}


		/// <summary>The menu part is the right third of a header whose tab has a menu.</summary>
		public override void MouseMove(MouseEventArgs e)
		{
			// Example: with bounds at X 100 and width 90, Right is 190, so the menu part is any x
			// above 190 − 30 = 160.
			MenuButtonHover = Tab.Menu != null && RibbonBar.AllowTabMenus && e.X > HeaderBounds.Right - HeaderBounds.Width / 3;
		}

		public override void MouseLeave()
		{
			MenuButtonHover = false;
		}

		/// <summary>Opens the tab's menu under the header.</summary>
		public void OpenMenu()
		{
			if (Tab.Menu == null || !RibbonBar.AllowTabMenus || Owner.TabWithOpenMenu == Tab)
				return;
			Tab.Menu.ShowMenu(Owner);
			Owner.OpenMenu(Tab);
		}

		public override IList<IShortcutKeysTarget> GetShortcutKeyItems()
		{
			return Tab.Groups.OfType<IShortcutKeysTarget>().ToList();
		}

		public override void CalculateLayout(Graphics g, int x)
		{
			// The width is the truncated caption width plus 20; for example, 50.7 measured gives
			// 70. The height comes from the bar's TabHeaderSize.
			int width = (int)g.MeasureString(Caption, Owner.Owner.Style.TabFont).Width + 20;
			HeaderBounds = new System.Drawing.Rectangle(x, 0, width, Owner.Owner.TabHeaderSize);
		}
	}
}
