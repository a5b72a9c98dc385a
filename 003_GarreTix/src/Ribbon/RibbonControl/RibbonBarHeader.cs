using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Controls.BetterToolbars.Menu;

namespace GarreTix.Ribbon.RibbonControl
{
    public class RibbonBarHeader : UserControl
    {
        private Timer openMenuTimer = new Timer { Interval = 100 };
        private Timer animTimer = new Timer() { Interval = 30 };
        private BetterContextMenu openMenu;

        private int tabOffsetX = 5;
        private int minimumTabWidth = 25;

        private RibbonHeaderItem hoverTab;
        private RibbonTab tabWithOpenMenu;
        private bool isSmallHeader;

        private Rectangle previousActiveTabMarkerBounds;
        private Rectangle activeTabMarkerBounds;

        private DateTime animationStart;

        private IContainer components;

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonBar Owner => Parent as RibbonBar;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMouseDown { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonHeaderButton PressedHeaderButton { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonHeaderItem HoverTab => hoverTab;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab TabWithOpenMenu => tabWithOpenMenu;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab ActiveTab
        {
            get => Owner?.ActiveTab;
            set
            {
                if (Owner == null)
                    return;

                Owner.ActiveTab = value;
            }
        }
        #endregion

        public RibbonBarHeader()
        {
            InitializeComponent();
            SetStyle(ControlStyles.Selectable, false);
            
            openMenuTimer.Tick += OpenMenuTimer_Tick;
            animTimer.Tick += AnimTimer_Tick;
        }

        private void AnimTimer_Tick(object sender, EventArgs e)
        {
            // Progress runs from 0 to 1 over 500 ms and is clamped, so a late tick lands exactly
            // on 1.0 and the timer can stop. At 250 ms the marker sits halfway between its start
            // and the tab.
            double percentageComplete = Math.Min(DateTime.Now.Subtract(animationStart).TotalMilliseconds / 500, 1.0);
            double percentageRemaining = 1.0 - percentageComplete;

            // The start point is taken from the current marker bounds on every tick, not only
            // once, so each tick moves a share of the remaining distance and the motion eases out.
            previousActiveTabMarkerBounds = activeTabMarkerBounds;

            Rectangle destination = GetActiveTabMarkerBounds();

            // With no earlier marker, the animation grows from a 1-pixel sliver at the horizontal
            // centre of the destination. For a tab text 60 px wide at X=100, it starts at X=130,
            // width 1.
            if (previousActiveTabMarkerBounds.IsEmpty)
            {
                previousActiveTabMarkerBounds = new Rectangle(destination.X + destination.Width / 2, destination.Y, 1, destination.Height);
            }

            activeTabMarkerBounds = new Rectangle(
                (int)(destination.X * percentageComplete + previousActiveTabMarkerBounds.X * percentageRemaining),
                (int)(destination.Y * percentageComplete + previousActiveTabMarkerBounds.Y * percentageRemaining),
                (int)(destination.Width * percentageComplete + previousActiveTabMarkerBounds.Width * percentageRemaining),
                (int)(destination.Height * percentageComplete + previousActiveTabMarkerBounds.Height * percentageRemaining));


            // This only ends once the clamp has reached exactly 1.0, which leaves the marker equal
            // to its destination and stops further ticks.
            if (percentageComplete == 1.0)
            {
                previousActiveTabMarkerBounds = activeTabMarkerBounds;
                animTimer.Stop();
            }
            Invalidate();
        }

        /// <summary>
        /// Returns Rectangle.Empty when there is no active tab. The marker is a bar 2 px high
        /// before DPI scaling, aligned to the bottom edge of the tab's header text.
        /// </summary>
        private Rectangle GetActiveTabMarkerBounds()
        {
            if (ActiveTab == null)
                return Rectangle.Empty;

            Rectangle tabHeaderTextBounds = ActiveTab.Header.HeaderTextBounds;
            int tabMarkerHeight = ApplicationRenderer.Scale(2, this);

            return new Rectangle(tabHeaderTextBounds.X, tabHeaderTextBounds.Bottom - tabMarkerHeight, tabHeaderTextBounds.Width, tabMarkerHeight);
        }

        /// <summary>
        /// With WS_EX_NOACTIVATE, clicks on the header do not take activation from the form or from
        /// an open floating menu.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x08000000;  // WS_EX_NOACTIVATE
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // 0x21 is WM_MOUSEACTIVATE. Answering MA_NOACTIVATE keeps a click from activating this
            // window, so an open tab menu stays up while the mouse moves across tabs.
            if (m.Msg == 0x21)
            {
                m.Result = (IntPtr)(int)3; // MA_NOACTIVATE
                return;
            }

            base.WndProc(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Owner == null)
                return;

            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighSpeed;
            g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            if (Owner.IsParentFormActive)
            {
                g.Clear(Owner.Style.HeaderBackgroundColor);
            }
            else
            {
                g.Clear(Owner.Style.InactiveHeaderBackgroundColor);
            }

            DrawContextGroups(g);

            // When the ribbon is collapsed or no tab is active, the renderer gets empty rectangles
            // and no active-tab highlight or marker is drawn.
            if (Owner.ActiveTab != null && Owner.IsCollapsed == false)
            {
                Owner.Renderer.DrawRibbonHeader(g, Bounds, Owner.ActiveTab.Header.HeaderBounds, Owner.ActiveTab.Header.HeaderTextBounds, activeTabMarkerBounds);
            }
            else
            {
                Owner.Renderer.DrawRibbonHeader(g, Bounds, Rectangle.Empty, Rectangle.Empty, Rectangle.Empty);
            }

            using (var pen = new Pen(Color.FromArgb(100, Color.White), 1.0f))
            {
                foreach (var ribbonTabHeader in Owner.Content.TabHeaders)
                {
                    if (ribbonTabHeader.Visible)
                    {
                        ribbonTabHeader.DrawHeader(e);
                        // A divider is drawn only in shrunken mode, because tabs there are packed
                        // without the usual offset between them.
                        if (isSmallHeader)
                        {
                            g.DrawLine(pen, ribbonTabHeader.HeaderBounds.Right, ribbonTabHeader.HeaderBounds.Y + 2, ribbonTabHeader.HeaderBounds.Right, ribbonTabHeader.HeaderBounds.Bottom - 4);
                        }
                    }
                }
            }
        }

        private void DrawContextGroups(Graphics g)
        {
            if (Owner.DrawContextGroupsInTitleBar == true)
            {
                using (var brush = new SolidBrush(Owner.Style.ContextGroupBackgroundColor))
                {
                    foreach (var ribbonContextTabGroup in Owner.Content.TabGroups.Where(x => x.Visible))
                    {
                        RectangleF r = ribbonContextTabGroup.Bounds;
                        // Half-pixel offsets line the filled area up with pixel edges under
                        // anti-aliasing.
                        r.Offset(-0.5f, -1.5f);

                        g.FillRectangle(brush, r);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            IsMouseDown = true;
            UpdateHoverInfo(e);

            // A header tab or a header control acts on press. A header button only records the
            // press here and acts on mouse up.
            if (hoverTab != null)
            {
                hoverTab.MouseMove(e);
                if (hoverTab is RibbonTabHeader)
                {
                    hoverTab.Use();
                    Owner.NotifyUserTabSwitched();
                }
                else if (hoverTab is RibbonHeaderControl)
                {
                    hoverTab.Use();
                }
                else if (hoverTab is RibbonHeaderButton headerButton)
                {
                    PressedHeaderButton = headerButton;
                }

                Invalidate(DrawingUtils.InflateRectangle(hoverTab.HeaderBounds, 2));
                // Repaints at once so the pressed state shows before any work a tab switch starts.
                Update();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover is only tracked when no button is held, so dragging does not move the hover.
            if (e.Button == MouseButtons.None)
            {
                var oldHoverTab = hoverTab;

                UpdateHoverInfo(e);

                if (oldHoverTab != hoverTab)
                {
                    oldHoverTab?.MouseLeave();
                    hoverTab?.MouseEnter();
                    if (oldHoverTab != null)
                    {
                        Invalidate(DrawingUtils.InflateRectangle(oldHoverTab.HeaderBounds, 2));
                    }
                }
                if (hoverTab != null)
                {
                    hoverTab.MouseMove(e);
                    Invalidate(DrawingUtils.InflateRectangle(hoverTab.HeaderBounds, 2));
                }
            }

            // Open the next tab's menu if this one has an open menu.  NOTE - MouseClick
            // gets eaten up by FloatingForm on its next open, so this is the only way.
            if (openMenu != null && openMenu.Visible)
            {
                // While a menu is open, moving over another tab header opens that tab's menu
                // instead.
                if (hoverTab is RibbonTabHeader tab)
                {
                    tab.OpenMenu();
                }
            }
        }

        internal void OpenMenu(RibbonTab tab)
        {
            tabWithOpenMenu = tab;
            OpenMenu(tab.Menu);
        }

        public void OpenMenu(BetterContextMenu menu)
        {
            openMenu = menu;
            // The timer polls every 100 ms. It clears the open-menu state once the menu closes,
            // and while the cursor is over the header it feeds in synthetic moves, since mouse
            // events may go to the floating menu.
            openMenuTimer.Start();
            Invalidate();
        }

        public void CloseMenu(BetterContextMenu menu)
        {
        }

        private void OpenMenuTimer_Tick(object sender, EventArgs e)
        {
            // The menu has closed, so open-menu tracking is reset and polling stops.
            if (openMenu == null || openMenu.Visible == false)
            {
                tabWithOpenMenu = null;
                openMenu = null;
                openMenuTimer.Stop();
                Invalidate();
                return;
            }

            // Synthetic moves are sent only while the cursor is inside the header, so leaving the
            // strip does not switch menus.
            var mousePosition = PointToClient(Cursor.Position);
            if (ClientRectangle.Contains(mousePosition))
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, mousePosition.X, mousePosition.Y, 0));
            }
        }

        private void UpdateHoverInfo(MouseEventArgs e)
        {
            // The old and new hover areas are inflated by 4 px so hover decoration drawn past the
            // header bounds is also repainted.
            RibbonHeaderItem oldHoverTab = hoverTab;
            hoverTab = GetHeaderItemAt(e.Location);

            if (oldHoverTab != hoverTab)
            {
                if (oldHoverTab != null)
                {
                    Invalidate(DrawingUtils.InflateRectangle(Rectangle.Round(oldHoverTab.HeaderBounds), 4));
                }
                if (hoverTab != null)
                {
                    Invalidate(DrawingUtils.InflateRectangle(Rectangle.Round(hoverTab.HeaderBounds), 4));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            IsMouseDown = false;
            // A flag that may have been set during the press is cleared here, so a floating form
            // is free to close again after mouse up.
            FloatingForm.DoNotCloseNow = false;

            if (e.Button == MouseButtons.Right)
            {
                Owner.RequestContextMenu();
            }

            if (PressedHeaderButton != null)
            {
                PressedHeaderButton.Use();
                // This uses hoverTab, which may differ from the pressed button or be null if the
                // mouse moved off.
                Invalidate(hoverTab.HeaderBounds);
                Update();
                PressedHeaderButton = null;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverTab?.MouseLeave();
            hoverTab = null;

            Invalidate();
            ScrollMessageFilter.Instance.LeaveControl(Owner);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // A double-click toggles collapse only on a normal tab's header, not on page tabs or
            // over the tab's menu button.
            if (hoverTab is RibbonTabHeader tab && tab.Tab.IsPageTab == false && tab.MenuButtonHover == false)
            {
                Owner.IsCollapsed = !Owner.IsCollapsed;
            }
        }

        /// <summary>
        /// The first visible header whose bounds hold the point wins, so with overlapping bounds
        /// the earlier item in TabHeaders takes the hit.
        /// </summary>
        private RibbonHeaderItem GetHeaderItemAt(Point point)
        {
            foreach (var button in Owner.Content.TabHeaders)
            {
                if (button.Visible)
                {
                    if (button.HeaderBounds.Contains(point))
                    {
                        return button;
                    }
                }
            }

            return null;
        }

        protected override void OnResize(EventArgs e)
        {
            if (!Visible)
                return;

            // Restrict the height to the pre-set value OR selected style
            if (Owner != null && Height != Owner.TabHeaderSize)
            {
                Height = Owner.TabHeaderSize;
            }
            else
            {
                UpdateLayout();
                base.OnResize(e);
                Invalidate();
            }
        }

        public void UpdateLayout()
        {
            if (Owner == null) return;
            // A screen Graphics is used so text can be measured even before this control has a
            // handle.
            var graphics = Graphics.FromHwnd(IntPtr.Zero);

            foreach (var ribbonContextTabGroup in Owner.Content.TabGroups)
            {
                // Group bounds are reset first, so groups whose tabs are hidden end up empty and
                // are not drawn.
                ribbonContextTabGroup.Bounds = Rectangle.Empty;
            }
            isSmallHeader = false;
            CalculateLayout(graphics);

            activeTabMarkerBounds = GetActiveTabMarkerBounds();
            // After a relayout the marker jumps straight to the new position with no animation.
            previousActiveTabMarkerBounds = activeTabMarkerBounds;
            Owner.NotifyLayoutChange();
        }

        private void CalculateLayout(Graphics g)
        {
            if (Owner == null) return;

            var rightAlignedItems = Owner.Content.TabHeaders.Where(i => i.Alignment == RibbonHeaderItemAlignment.Right && i.Visible).ToList();
            // Right-aligned items reserve only their minimum width, so left items may use as much
            // space as possible. For 3 right items this reserves 75 px.
            var rightWidth = rightAlignedItems.Count * minimumTabWidth;

            CalculateLayout(g, Owner.Content.TabHeaders.Where(i => i.Alignment == RibbonHeaderItemAlignment.Left), 0, ClientSize.Width - rightWidth);

            if (rightAlignedItems.Count > 0)
            {
                // The rightmost edge of the visible left items, or 0 when there are none.
                int leftEdge = Owner.Content.TabHeaders
                    .Where(i => i.Alignment == RibbonHeaderItemAlignment.Left && i.Visible)
                    .Select(i => i.HeaderBounds.Right)
                    .OrderByDescending(i => i)
                    .Select(i => i)
                    .FirstOrDefault();

                var availableWidth = ClientSize.Width - leftEdge;

                foreach (var item in rightAlignedItems)
                {
                    item.SuspendLayout();
                }

                // The right items are laid out from x=0 first to get their total width, then
                // shifted so they end at the right edge.
                int ccWidth = CalculateLayout(g, rightAlignedItems, 0, availableWidth);

                int x = ClientRectangle.Right - ccWidth;
                foreach (var item in rightAlignedItems)
                {
                    if (item.Visible)
                    {
                        var r = item.HeaderBounds;
                        r.X = x;
                        item.HeaderBounds = r;
                        // The returned width includes a trailing tabOffsetX, so the last item
                        // stops 5 px short of the right edge.
                        x += item.HeaderBounds.Width + tabOffsetX;
                    }
                }

                foreach (var item in rightAlignedItems)
                {
                    item.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Returns the next free x. Items only count as "big" and take part in shrinking when they
        /// are wider than the minimum.
        /// </summary>
        private int CalculateLayout(Graphics g, IEnumerable<RibbonHeaderItem> items, int x, int maxWidth)
        {
            int visibleBigItemCount = 0;
            foreach (var item in items)
            {
                if (item.Visible == false)
                    continue;

                item.CalculateLayout(g, x, null);
                x += item.HeaderBounds.Width + tabOffsetX;
                if (item.HeaderBounds.Width > minimumTabWidth)
                {
                    ++visibleBigItemCount;
                }
            }

            if (x > maxWidth)
            {
                isSmallHeader = true;
                x = FitHeaderItemsToWidth(g, items, x, visibleBigItemCount, maxWidth);
            }

            CalculateContextGroupLayout(g, items);

            return x;
        }

        private void CalculateContextGroupLayout(Graphics g, IEnumerable<RibbonHeaderItem> items)
        {
            // Clears the bounds of groups for visible tabs, so the union below begins from empty.
            items.Where(x => x is RibbonTabHeader header && header.Tab.ContextGroup != null && x.Visible).Select(x => ((RibbonTabHeader)x).Tab.ContextGroup).ToList().ForEach(x => x.Bounds = Rectangle.Empty);

            foreach (var item in items.Where(x => x.Visible).OfType<RibbonTabHeader>())
            {
                var cgroup = item.Tab.ContextGroup;
                if (cgroup != null)
                {
                    if (cgroup.Bounds.IsEmpty)
                    {
                        cgroup.Bounds = item.HeaderBounds;
                    }
                    else
                    {
                        // We can just union the bounds, since it doesn't allow non-adjascent tabs.
                        cgroup.Bounds = Rectangle.Union(cgroup.Bounds, item.HeaderBounds);
                    }
                }
            }
        }

        private int FitHeaderItemsToWidth(Graphics g, IEnumerable<RibbonHeaderItem> items, int totalWidth, int visibleBigItemCount, int maxWidth)
        {
            // The target is never below one minimum width per visible item, so tabs can overflow
            // maxWidth instead of going under 25 px.
            int minimumWidth = Math.Max(maxWidth, items.Where(i => i.Visible).Count() * minimumTabWidth);

            int excessWidth = totalWidth - minimumWidth;

            // The excess is split evenly over the big items and rounded up. For 400 px total, 300
            // target and 3 big items, each gives up 34 px.
            int widthToRemoveFromEachBig = visibleBigItemCount == 0 ? 0 : (int)Math.Ceiling((double)excessWidth / visibleBigItemCount);

            int x = 0;

            foreach (var header in items)
            {
                if (header.Visible)
                {
                    var r = header.HeaderBounds;
                    r.X = x;
                    if (header.HeaderBounds.Width > minimumTabWidth)
                    {
                        // The offset is folded into the width, since items are placed back to back
                        // with no gap in this mode.
                        r.Width = Math.Max(minimumTabWidth, r.Width + tabOffsetX - widthToRemoveFromEachBig);
                    }

                    header.HeaderBounds = r;
                    header.CalculateLayout(g, x, r.Width);
                    x += r.Width;
                }
            }

            return x;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ScrollMessageFilter.Instance.EnterControl(Owner);
        }

        public void NotifyActiveTabChanged()
        {
            // Restarts the 500 ms animation from wherever the marker is now.
            this.animationStart = DateTime.Now;
            this.animTimer.Start();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);

            activeTabMarkerBounds = GetActiveTabMarkerBounds();
            previousActiveTabMarkerBounds = activeTabMarkerBounds;
        }
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Margin = new Padding(4, 5, 4, 5);
            Name = "RibbonBarHeader";
            Size = new Size(225, 231);
            ResumeLayout(false);
        }
    }
}
