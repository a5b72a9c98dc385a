/*
 * Keeps a list of TabButton objects, recomputes their bounds from their titles on each paint, and
 * offsets the bounds by ScrollPositionX for drawing and hit testing. Drawing and the close-cross
 * geometry come from the current renderer, which is replaced whenever TabStyle is set. MouseDown
 * records the pressed tab or starts a resize. MouseMove then reorders, resizes or updates the
 * hover state, and MouseUp chooses between the all-tabs menu, the add button, close, activation
 * and the context menu. Closing, deleting and moving tabs between groups are only reported through
 * events; reordering, activation and renaming change the tab list, index or text here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.TabSwitch.Rendering;

namespace ElleRen.Controls.TabSwitch
{
	/// <summary>
	/// A strip of tabs, one for each open window or editor. A click activates a tab, the cross
	/// closes it, the plus adds one; tabs can be reordered by dragging, renamed by a double click
	/// and moved into other tab groups from their context menu. The look comes from the renderer
	/// of the TabStyle.
	/// </summary>
	public class TabSwitch : Control
	{
		/// <summary>
		/// This delegate is the type of the TabRenamed and TabDeleted events.
		/// </summary>
		public delegate void TabButtonEventHandler(object sender, TabButtonEventArgs e);

		/// <summary>
		/// Tab widths are clamped between these limits: measured text 20 plus 30 gives 50 and
		/// becomes 60, while 300 plus 30 becomes 250.
		/// </summary>
		private const int MinimalTabWidth = 60;
		private const int MaximalTabWidth = 250;
		/// <summary>
		/// The bottom band, in pixels, that starts a height resize when resizing and thumbnails are
		/// enabled.
		/// </summary>
		private const int ResizeGripHeight = 4;

		private readonly List<TabButton> tabs = new List<TabButton>();
		private Rendering.TabRenderer renderer;
		private TabStyle tabStyle = TabStyle.Tabs;
		private int activeTabIndex;
		private int titleHeight = 25;
		private int scrollPositionX;
		private bool addHover;
		/// <summary>
		/// The tab under the mouse at MouseDown and the point of that press; MouseUp clears the
		/// tab.
		/// </summary>
		private TabButton pressedTab;
		private Point pressLocation;
		private bool resizing;
		private TextBox renameBox;

		public event AddButtonClickEventHandler AddButtonClick;
		public event TabButtonClickEventHandler TabButtonClick;
		public event TabClosingEventHandler TabClosing;
		public event TabButtonClickEventHandler NewHorizontalTabGroup;
		public event TabButtonClickEventHandler NewVerticalTabGroup;
		public event TabButtonClickEventHandler MoveToPreviousTabGroup;
		public event TabButtonClickEventHandler MoveToNextTabGroup;
		public event TabButtonEventHandler TabRenamed;
		public event TabButtonEventHandler TabDeleted;

		public TabSwitch()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			renderer = new DefaultTabRenderer(this);
		}

		[Browsable(false)]
		public List<TabButton> Tabs => tabs;

		public int ActiveTabIndex
		{
			get { return activeTabIndex; }
			// The index is not checked here; ActiveTab turns an index outside the list into null.
			set { activeTabIndex = value; Invalidate(); }
		}

		[Browsable(false)]
		public TabButton ActiveTab => activeTabIndex >= 0 && activeTabIndex < tabs.Count ? tabs[activeTabIndex] : null;

		[Browsable(false)]
		public int HoverTabIndex { get; private set; } = -1;

		/// <summary>
		/// Whether the pointer is over the close cross of the hovered tab.
		/// </summary>
		[Browsable(false)]
		public bool CloseHover { get; private set; }

		public int AddButtonSize { get; set; } = 30;
		public string AddText { get; set; }
		public bool AllowCloseTabs { get; set; } = true;
		public bool AllowRenaming { get; set; }
		public bool AllowResizing { get; set; }
		public bool AllowTabReorder { get; set; }
		public bool ShowAddButton { get; set; }
		public bool ShowAllTabsMenu { get; set; }
		public bool ShowThumbnails { get; set; }

		/// <summary>
		/// The horizontal offset of the tabs, zero or negative when they are scrolled to the left.
		/// </summary>
		public int ScrollPositionX
		{
			get { return scrollPositionX; }
			set { scrollPositionX = value; Invalidate(); }
		}

		public int TitleHeight
		{
			get { return titleHeight; }
			set { titleHeight = value; Invalidate(); }
		}

		public TabStyle TabStyle
		{
			get { return tabStyle; }
			set
			{
				tabStyle = value;
				// Any style other than Buttons gets the default renderer.
				renderer = value == TabStyle.Buttons ? new ButtonTabRenderer(this) : new DefaultTabRenderer(this);
				Invalidate();
			}
		}

		/// <summary>
		/// Thumbnails are shown when they are switched on and the strip is at least two titles high.
		/// </summary>
		public bool IsInThumbnailMode()
		{
			// With a TitleHeight of 25 the strip must be at least 50 high.
			return ShowThumbnails && Height >= 2 * TitleHeight;
		}

		/// <summary>
		/// Lays the tabs out from the left, each as wide as its title needs within the limits.
		/// </summary>
		private void CalculateTabBounds()
		{
			int x = 0;
			// In thumbnail mode the tabs fill the height minus the bottom padding; otherwise they
			// are one title high.
			int height = IsInThumbnailMode() ? Height - Padding.Bottom : TitleHeight;
			foreach (TabButton tab in tabs)
			{
				int width = TextRenderer.MeasureText(tab.Text ?? "", Font).Width + 30;
				width = Math.Max(MinimalTabWidth, Math.Min(MaximalTabWidth, width));
				// Bounds are stored unscrolled; GetScrolledBounds adds the offset.
				tab.Bounds = new Rectangle(x, Padding.Top, width, height);
				x += width;
			}
		}

		private Rectangle GetAddButtonBounds()
		{
			// The add button follows the last tab, or sits at the left edge when there are no
			// tabs, and it scrolls with the tabs.
			int right = tabs.Count == 0 ? 0 : tabs[tabs.Count - 1].Bounds.Right;
			return new Rectangle(right + scrollPositionX, Padding.Top, AddButtonSize, TitleHeight);
		}

		private Rectangle GetAllTabsButtonBounds()
		{
			// The all-tabs button is a square one title high, fixed at the right edge and never
			// scrolled.
			return new Rectangle(Width - TitleHeight, Padding.Top, TitleHeight, TitleHeight);
		}

		private Rectangle GetScrolledBounds(TabButton tab)
		{
			Rectangle r = tab.Bounds;
			r.Offset(scrollPositionX, 0);
			return r;
		}

		private int GetTabIndexAt(Point location)
		{
			for (int i = 0; i < tabs.Count; i++)
			{
				// Returns the first tab whose scrolled bounds contain the point, or -1 when there
				// is none.
				if (GetScrolledBounds(tabs[i]).Contains(location)) return i;
			}
			return -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Bounds are rebuilt on every paint, so a new title or font takes effect at the next
			// paint.
			CalculateTabBounds();
			Graphics g = e.Graphics;
			renderer.DrawBackground(g, ClientRectangle);
			// Inactive tabs are drawn from the right, so each tab's left shading lies over its left
			// neighbour; the active tab comes last, on top.
			for (int i = tabs.Count - 1; i >= 0; i--)
			{
				if (i == activeTabIndex) continue;
				Rectangle bounds = GetScrolledBounds(tabs[i]);
				// Tabs scrolled fully out of view are skipped.
				if (!ClientRectangle.IntersectsWith(bounds)) continue;
				if (i == HoverTabIndex) renderer.DrawHoverTab(g, tabs[i], bounds);
				else renderer.DrawNormalTab(g, tabs[i], bounds);
			}
			renderer.DrawActiveTab(g);
			if (ShowAddButton) renderer.DrawAddButton(g, GetAddButtonBounds(), addHover);
			if (ShowAllTabsMenu && tabs.Count > 0)
			{
				Rectangle r = GetAllTabsButtonBounds();
				// Filling the button first hides tabs scrolled underneath it; a small downward
				// triangle is drawn on top.
				g.FillRectangle(new SolidBrush(BackColor), r);
				Point c = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				g.FillPolygon(Brushes.DimGray, new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 3) });
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizing)
			{
				// While resizing, the height follows the pointer but never falls below a title
				// plus the vertical padding.
				Height = Math.Max(TitleHeight + Padding.Vertical, e.Y);
				return;
			}
			// Reordering needs the left button held on a pressed tab and more than 5 pixels of
			// horizontal movement since the press.
			if (pressedTab != null && AllowTabReorder && e.Button == MouseButtons.Left && Math.Abs(e.X - pressLocation.X) > 5)
			{
				int target = GetTabIndexAt(e.Location);
				int source = tabs.IndexOf(pressedTab);
				if (target >= 0 && target != source)
				{
					// The active tab is tracked by object, so its index follows the move. With A,
					// B, C and C active, dragging A onto C gives B, C, A and an active index of 1.
					TabButton active = ActiveTab;
					tabs.RemoveAt(source);
					tabs.Insert(target, pressedTab);
					activeTabIndex = tabs.IndexOf(active);
					Invalidate();
				}
			}
			int hover = GetTabIndexAt(e.Location);
			// The close cross counts only inside the renderer's close area of the hovered tab, in
			// scrolled coordinates.
			bool closeHover = hover >= 0 && AllowCloseTabs && renderer.GetCloseBounds(GetScrolledBounds(tabs[hover])).Contains(e.Location);
			bool add = ShowAddButton && GetAddButtonBounds().Contains(e.Location);
			// The resize cursor shows only in the bottom grip band, and only when resizing and
			// thumbnails are enabled.
			Cursor = AllowResizing && ShowThumbnails && e.Y >= Height - ResizeGripHeight ? Cursors.SizeNS : Cursors.Default;
			// The control repaints only when the hovered tab, the cross or the add button state
			// changes.
			if (hover != HoverTabIndex || closeHover != CloseHover || add != addHover)
			{
				HoverTabIndex = hover;
				CloseHover = closeHover;
				addHover = add;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			HoverTabIndex = -1;
			CloseHover = false;
			addHover = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A press in the grip band starts a resize and records no pressed tab.
			if (AllowResizing && ShowThumbnails && e.Y >= Height - ResizeGripHeight)
			{
				resizing = true;
				return;
			}
			int index = GetTabIndexAt(e.Location);
			pressedTab = index >= 0 ? tabs[index] : null;
			pressLocation = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			TabButton pressed = pressedTab;
			// The pressed tab is cleared before any branch returns, so every release ends the
			// press.
			pressedTab = null;
			if (resizing)
			{
				resizing = false;
				return;
			}
			// The all-tabs button is checked before the tabs, so it wins over a tab lying beneath
			// it.
			if (ShowAllTabsMenu && tabs.Count > 0 && GetAllTabsButtonBounds().Contains(e.Location))
			{
				ShowAllTabsDropDown();
				return;
			}
			if (ShowAddButton && GetAddButtonBounds().Contains(e.Location))
			{
				AddButtonClick?.Invoke(this, EventArgs.Empty);
				return;
			}
			int index = GetTabIndexAt(e.Location);
			// A tab acts only when the button is released over the tab that was pressed.
			if (index < 0 || tabs[index] != pressed) return;
			TabButton tab = tabs[index];
			// A middle click closes a tab from anywhere on it; a left click closes it only on the
			// cross.
			if (e.Button == MouseButtons.Middle || (e.Button == MouseButtons.Left && AllowCloseTabs && renderer.GetCloseBounds(GetScrolledBounds(tab)).Contains(e.Location)))
			{
				TabClosing?.Invoke(this, new TabButtonEventArgs(tab));
			}
			else if (e.Button == MouseButtons.Left)
			{
				// The index is set before the event, so handlers see the new active tab.
				ActiveTabIndex = index;
				TabButtonClick?.Invoke(this, new TabButtonEventArgs(tab));
			}
			else if (e.Button == MouseButtons.Right)
			{
				ShowTabMenu(tab, e.Location);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int index = GetTabIndexAt(e.Location);
			if (AllowRenaming && index >= 0) StartRenaming(tabs[index]);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			CalculateTabBounds();
			int total = tabs.Count == 0 ? 0 : tabs[tabs.Count - 1].Bounds.Right + (ShowAddButton ? AddButtonSize : 0);
			// The offset stays between this minimum and 0. For a 400-wide strip with 600 of tabs,
			// a 30-wide add button and a 25-wide all-tabs button, the minimum is 400 − 630 − 25 =
			// −255. When everything fits, the minimum is 0.
			int minimum = Math.Min(0, Width - total - (ShowAllTabsMenu ? TitleHeight : 0));
			// A notch with Delta 120 scrolls 30 pixels.
			ScrollPositionX = Math.Max(minimum, Math.Min(0, scrollPositionX + e.Delta / 4));
		}

		private void ShowAllTabsDropDown()
		{
			var menu = new ContextMenuStrip();
			foreach (TabButton tab in tabs)
			{
				TabButton t = tab;
				var item = new ToolStripMenuItem(t.Text) { Checked = t == ActiveTab };
				item.Click += (s, a) =>
				{
					// The index is looked up at click time, so it stays right if tabs were
					// reordered after the menu opened.
					ActiveTabIndex = tabs.IndexOf(t);
					TabButtonClick?.Invoke(this, new TabButtonEventArgs(t));
				};
				menu.Items.Add(item);
			}
			Rectangle r = GetAllTabsButtonBounds();
			menu.Show(this, new Point(r.Left, r.Bottom));
		}

		private void ShowTabMenu(TabButton tab, Point location)
		{
			var menu = new ContextMenuStrip();
			var args = new TabButtonEventArgs(tab);
			// Items appear only for allowed actions, and group items only for events that have
			// subscribers.
			if (AllowCloseTabs) menu.Items.Add("Close", null, (s, a) => TabClosing?.Invoke(this, args));
			if (AllowRenaming)
			{
				menu.Items.Add("Rename", null, (s, a) => StartRenaming(tab));
				menu.Items.Add("Delete", null, (s, a) => TabDeleted?.Invoke(this, args));
			}
			if (NewHorizontalTabGroup != null || NewVerticalTabGroup != null || MoveToPreviousTabGroup != null || MoveToNextTabGroup != null)
			{
				// A separator is added only when items come before it.
				if (menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
				if (NewHorizontalTabGroup != null) menu.Items.Add("New Horizontal Tab Group", null, (s, a) => NewHorizontalTabGroup(this, args));
				if (NewVerticalTabGroup != null) menu.Items.Add("New Vertical Tab Group", null, (s, a) => NewVerticalTabGroup(this, args));
				if (MoveToPreviousTabGroup != null) menu.Items.Add("Move to Previous Tab Group", null, (s, a) => MoveToPreviousTabGroup(this, args));
				if (MoveToNextTabGroup != null) menu.Items.Add("Move to Next Tab Group", null, (s, a) => MoveToNextTabGroup(this, args));
			}
			// An empty menu is not shown.
			if (menu.Items.Count > 0) menu.Show(this, location);
		}

		/// <summary>
		/// Puts a text box over the tab's title; Enter or leaving it takes the new name, Escape
		/// keeps the old one.
		/// </summary>
		private void StartRenaming(TabButton tab)
		{
			// Refreshes the bounds before the renderer is asked for the tab's title area.
			CalculateTabBounds();
			renameBox?.Dispose();
			Rectangle title = renderer.GetTitleBounds(tab);
			title.Offset(scrollPositionX, 0);
			renameBox = new TextBox { Text = tab.Text, Bounds = new Rectangle(title.X, title.Y + 2, Math.Max(40, title.Width), title.Height - 4) };
			// This flag makes Finish act once, even when Enter or Escape is followed by LostFocus.
			bool done = false;
			void Finish(bool accept)
			{
				if (done) return;
				done = true;
				// Any changed text, including empty text, is written to the tab before TabRenamed
				// is raised.
				if (accept && renameBox.Text != tab.Text)
				{
					tab.Text = renameBox.Text;
					TabRenamed?.Invoke(this, new TabButtonEventArgs(tab));
				}
				TextBox box = renameBox;
				renameBox = null;
				Controls.Remove(box);
				box.Dispose();
				Invalidate();
			}
			renameBox.KeyDown += (s, a) =>
			{
				// SuppressKeyPress stops the text box from handling Enter or Escape any further.
				if (a.KeyCode == Keys.Enter) { a.SuppressKeyPress = true; Finish(true); }
				else if (a.KeyCode == Keys.Escape) { a.SuppressKeyPress = true; Finish(false); }
			};
			renameBox.LostFocus += (s, a) => Finish(true);
			Controls.Add(renameBox);
			renameBox.Focus();
			renameBox.SelectAll();
		}
	}
}
