/*
 * Lays out, draws and handles mouse input for the strip of tab headers and header buttons along
 * the top of the parent RibbonBar, reading tabs, style and renderer from that parent. Each resize
 * runs UpdateLayout, which places left-aligned items from x = 0 and right-aligned ones against the
 * right edge, squeezes items that overflow, and derives each context group's rectangle from its
 * tabs. OnPaint then draws the background, the group rectangles, the renderer's frame and each
 * visible item. Mouse input selects tabs, presses buttons and toggles collapse, and the control
 * does not take focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using ElleRen.Common.Gui.Scrollable;
using Ribbon.Utils;
using System.ComponentModel;
using System.Collections.Generic;

namespace Ribbon.RibbonControl
{
    public partial class RibbonBarHeader : UserControl
    {
        /// <summary>
        /// Null when the parent is not a RibbonBar; OnPaint and the layout methods check for that,
        /// but the mouse handlers and ActiveTab use it directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonBar Owner
        {
            get
            { return Parent as RibbonBar; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMouseDown { get; private set; }
        /// <summary>
        /// Set on mouse down over a header button and cleared on mouse up after the button is used;
        /// tab headers act on press instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonHeaderButton PressedHeaderButton { get; private set; }

        /// <summary>
        /// Gap in pixels after each visible item during layout, also added back to each shrunk
        /// item's width.
        /// </summary>
        private int tabOffsetX = 5;
        /// <summary>
        /// Items no wider than this count as small: they are not shrunk on overflow and are left
        /// out of the big-item count.
        /// </summary>
        private int minimumTabWidth = 25;

        #region UI
        /// <summary>
        /// Item under the pointer, recomputed on mouse down and on button-less moves, cleared on
        /// leave.
        /// </summary>
        private RibbonHeaderItem hoverTab = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonHeaderItem HoverTab
        {
            get { return hoverTab; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab ActiveTab
        {
            get
            {
                return Owner.ActiveTab;
            }
            set
            {
                Owner.ActiveTab = value;
            }
        }
        #endregion

        public RibbonBarHeader()
        {
            InitializeComponent();
            // Not selectable, so clicking a tab does not move keyboard focus to the header.
            this.SetStyle(ControlStyles.Selectable, false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000;
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // For message 0x21 the base handler is skipped and MA_NOACTIVATE is returned, so the
            // click does not activate the window; every other message goes to the base handler.
            if (m.Msg == 0x21)
            {
                m.Result = (IntPtr)3;   // MA_NOACTIVATE
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Owner == null)
                return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighSpeed;
            g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            if (Owner.IsParentFormActive)
                g.Clear(Owner.Style.HeaderBackgroundColor);
            else
                g.Clear(Owner.Style.InactiveHeaderBackgroundColor);

            // Group rectangles are drawn first so the frame and headers paint over them.
            DrawContextGroups(g);

            if (Owner.ActiveTab != null)
            {
                Owner.Renderer.DrawRibbonHeader(g, this.Bounds, Owner.ActiveTab.Header.HeaderBounds);
            }
            else
            {
                Owner.Renderer.DrawRibbonHeader(g, this.Bounds, Rectangle.Empty);
            }

            using (Pen highlight = new Pen(Color.FromArgb(100, Color.White)))
            {
                foreach (var tabHeader in Owner.Content.TabHeaders)
                {
                    if (tabHeader.Visible)
                    {
                        tabHeader.DrawHeader(e);

                        // Set by the latest layout pass when items overflowed; a faint line then
                        // separates squeezed neighbours.
                        if (isSmallHeader)
                        {
                            g.DrawLine(highlight,
                                tabHeader.HeaderBounds.Right, tabHeader.HeaderBounds.Y + 2,
                                tabHeader.HeaderBounds.Right, tabHeader.HeaderBounds.Bottom - 4);
                        }
                    }
                }
            }
        }

        private void DrawContextGroups(Graphics g)
        {
            using (var b = new SolidBrush(Owner.Style.ContextGroupBackgroundColor))
            {
                foreach (var contextGroup in Owner.Content.TabGroups.Where(x => x.Visible))
                {
                    
                    // Converted to RectangleF so it can be shifted half a pixel under the
                    // antialiased mode set in OnPaint.
                    var rect = (RectangleF)contextGroup.Bounds;
                    rect.Offset(-.5f, -.5f);
                    g.FillRectangle(b, rect);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            IsMouseDown = true;
            
            // Hit-tests first so the press acts on the item under the pointer even without a
            // preceding move.
            UpdateHoverInfo(e);

            if (hoverTab != null)
            {
                // Tab headers act on press; buttons only record the press here and act in
                // OnMouseUp.
                if (hoverTab is RibbonTabHeader)
                {
                    hoverTab.Use();
                }
                else if (hoverTab is RibbonHeaderButton)
                {
                    PressedHeaderButton = (RibbonHeaderButton)hoverTab;
                }
                Invalidate(hoverTab.HeaderBounds);
                Update();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            
            // While a button is held hover is frozen, so hoverTab stays on the pressed item during
            // a drag.
            if (e.Button == MouseButtons.None)
                UpdateHoverInfo(e);
        }

        private void UpdateHoverInfo(MouseEventArgs e)
        {
            RibbonHeaderItem oldTab = hoverTab;
            // Only when the hovered item changes are the old and new areas repainted, each
            // inflated by 4 pixels.
            hoverTab = GetHeaderItemAt(e.Location);

            if (oldTab != hoverTab)
            {
                if (oldTab != null)
                    Invalidate(DrawingUtils.InflateRectangle(Rectangle.Round(oldTab.HeaderBounds), 4));
                if (hoverTab != null)
                    Invalidate(DrawingUtils.InflateRectangle(Rectangle.Round(hoverTab.HeaderBounds), 4));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The stored button is used on release wherever the pointer is, and hoverTab,
            // unchanged while a button was held, gives the area to repaint.
            IsMouseDown = false;
            if (PressedHeaderButton != null)
            {
                PressedHeaderButton.Use();
                Invalidate(hoverTab.HeaderBounds);
                Update();
                PressedHeaderButton = null;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clears hover, repaints the whole header and tells the shared scroll filter the
            // pointer left the owner.
            hoverTab = null;
            Invalidate();
            ScrollMessageFilter.Instance.LeaveControl(Owner);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // Double-clicking any item toggles the owner's collapsed state; empty header space
            // does nothing.
            if (hoverTab != null)
            {
                Owner.IsCollapsed = !Owner.IsCollapsed;
            }
        }

        /// <summary>
        /// Returns the first visible item in TabHeaders order whose bounds contain the point, or
        /// null.
        /// </summary>
        private RibbonHeaderItem GetHeaderItemAt(Point point)
        {
            foreach (RibbonHeaderItem tabHeader in Owner.Content.TabHeaders)
            {
                if (tabHeader.Visible)
                {
                    if (tabHeader.HeaderBounds.Contains(point))
                        return tabHeader;
                }
            }

            return null;
        }

        protected override void OnResize(EventArgs e)
        {
            // Layout runs before the base handler so Resize event handlers see the new bounds.
            UpdateLayout();
            base.OnResize(e);
            this.Invalidate();
        }

        public void UpdateLayout()
        {
            if (Owner == null)
                return;

            foreach (var ctxGroup in Owner.Content.TabGroups)
            {
                // All groups are reset first, so a group with no visible tab ends with empty
                // bounds.
                ctxGroup.Bounds = Rectangle.Empty;
            }

            // Measures with a Graphics for the screen, so layout does not depend on a paint event.
            CalculateLayout(Graphics.FromHwnd(IntPtr.Zero));
            Owner.NotifyLayoutChange();
        }

        private void CalculateLayout(Graphics g)
        {
            if (Owner == null)
                return;

            CalculateLayout(g, Owner.Content.TabHeaders.Where(i => i.Alignment == RibbonHeaderItemAlignment.Left), 0);

            var itemsRightAligned = Owner.Content.TabHeaders.Where(i => i.Alignment == RibbonHeaderItemAlignment.Right).ToList();
            // Right items are laid out twice: the first pass from 0 gives their total width w, the
            // second starts at ClientRectangle.Right - w; with Right 600 and items 80 and 40 wide,
            // w = 85 + 45 = 130 and they start at 470.
            if (itemsRightAligned.Count > 0)
            {
                int originalWidth = CalculateLayout(g, itemsRightAligned, 0);
                CalculateLayout(g, itemsRightAligned, ClientRectangle.Right - originalWidth);
            }
        }

        /// <summary>
        /// Places visible items from x, each followed by tabOffsetX, and returns the position after
        /// the last gap, computed before any shrinking.
        /// </summary>
        private int CalculateLayout(Graphics g, IEnumerable<RibbonHeaderItem> items, int x)
        {
            int visibleBigItemCount = 0;

            foreach (RibbonHeaderItem tabHeader in items)
            {
                if (tabHeader.Visible)
                {
                    tabHeader.CalculateLayout(g, x);

                    x += tabHeader.HeaderBounds.Width + tabOffsetX;

                    if (tabHeader.HeaderBounds.Width > minimumTabWidth)
                        visibleBigItemCount++;
                }
            }

            if (x > Width)
            {
                isSmallHeader = true;
                FitHeaderItemsToWidth(items, x, visibleBigItemCount);
            }
            else
            {
                isSmallHeader = false;
            }

            // Group bounds come from the final, possibly shrunk, header bounds.
            CalculateContextGroupLayout(g, items);

            return x;
        }

        private void CalculateContextGroupLayout(Graphics g, IEnumerable<RibbonHeaderItem> items)
        {
            // Groups with a visible tab here are cleared so bounds from an earlier pass do not
            // carry into the union.
            items.Where(x => x is RibbonTabHeader && ((RibbonTabHeader)x).Tab.ContextGroup != null && x.Visible)
                        .Select(x => ((RibbonTabHeader)x).Tab.ContextGroup)
                        .ToList().ForEach(x => x.Bounds = Rectangle.Empty);
            foreach (RibbonTabHeader item in items.Where(x => x.Visible).OfType<RibbonTabHeader>())
            {
                var ctx = item.Tab.ContextGroup;
                if (ctx != null)
                {
                    // The first tab sets the rectangle; later tabs of the same group extend it to
                    // cover all of them.
                    if (ctx.Bounds.IsEmpty)
                        ctx.Bounds = item.HeaderBounds;
                    else
                        ctx.Bounds = Rectangle.Union(ctx.Bounds, item.HeaderBounds);
                }
            }
        }

        private bool isSmallHeader;

        /// <summary>
        /// Spreads the overflow over the big items and repacks all visible items from x = 0 with no
        /// gaps; with Width 300 and items 100, 100, 100, 20 the end is 340, reduction is (340 -
        /// 300) / 3 = 13, big items become 92 wide, ending at 296.
        /// </summary>
        private void FitHeaderItemsToWidth(IEnumerable<RibbonHeaderItem> items, int totalWidth, int visibleBigItemCount)
        {
            // Target is at least Width and at least minimumTabWidth per visible item.
            int minRequiredWidth = Math.Max(Width, items.Count(i => i.Visible) * minimumTabWidth);

            // With no big items nothing shrinks; items are only repacked.
            int reduceWidthAmount = visibleBigItemCount > 0 ? (totalWidth - minRequiredWidth) / visibleBigItemCount : 0;
            int x = 0;
            foreach (RibbonHeaderItem header in items)
            {
                if (header.Visible)
                {
                    Rectangle bounds = header.HeaderBounds;
                    bounds.X = x;

                    if (header.HeaderBounds.Width > minimumTabWidth)
                        bounds.Width += tabOffsetX - reduceWidthAmount;

                    header.HeaderBounds = bounds;

                    x += bounds.Width;
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Registers the owner with the shared scroll filter while the pointer is over the
            // header; OnMouseLeave undoes this.
            ScrollMessageFilter.Instance.EnterControl(Owner);
        }
    }
}
