/*
 * Custom-drawn vertical list of menu items that supports hover, selection, clicking and scrolling.
 * Items sit in an ordered list whose layout is computed lazily. Add and AddSeparator clear a flag,
 * and the next paint recomputes the layout; resize and UpdateContent recompute it at once. Scroll
 * state lives in a ControlLayerProcessor: hit testing adds its scroll position and painting draws
 * items inside its scrolled view. The explicit IScrollBar implementation lets the shared
 * mouse-wheel helper drive that position.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Svg;

namespace GarreTix.Controls.VerticalMenu
{
    public partial class VerticalMenuControl : UserControl, IGlobalScrollable, IScrollBar
    {
        private RibbonRenderer? renderer;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonRenderer? Renderer { get => renderer; set => renderer = value; }

        /// <summary>
        /// Raised by OnMouseDown right after the hovered item's PerformClick.
        /// </summary>
        public event MenuItemEventHandler? MenuItemClick;
        protected virtual void OnMenuItemClick(MenuItemEventArgs e) => MenuItemClick?.Invoke(this, e);

        /// <summary>
        /// Raised on every assignment to SelectedItem, including null or the same item again.
        /// </summary>
        public event MenuItemEventHandler? SelectedItemChanged;
        protected virtual void OnSelectedItemChanged(MenuItemEventArgs e) => SelectedItemChanged?.Invoke(this, e);

        public delegate void MenuItemEventHandler(object sender, MenuItemEventArgs e);

        /// <summary>
        /// List order is both the vertical stacking order and the priority for hit testing.
        /// </summary>
        private List<MenuItem> menuItems = [];
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MenuItem> MenuItems { get => menuItems; private set => menuItems = value; }

        private MenuItem? hoverItem = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MenuItem? HoverItem
        {
            // Invalidates the old and new item bounds, each inflated by 2 pixels, so both the
            // removed and the added highlight repaint.
            get => hoverItem; set
            {
                if (hoverItem is not null)
                    Invalidate(DrawingUtils.InflateRectangle(hoverItem.Bounds, 2));
                hoverItem = value;
                if (hoverItem is not null)
                    Invalidate(DrawingUtils.InflateRectangle(hoverItem.Bounds, 2));
            }
        }

        private MenuItem? selectedItem = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MenuItem? SelectedItem
        {
            get => selectedItem; set
            {
                if (selectedItem is not null)
                    Invalidate(DrawingUtils.InflateRectangle(selectedItem.Bounds, 2));
                selectedItem = value;
                // Fires between the two invalidations, so handlers already see the new item.
                OnSelectedItemChanged(new MenuItemEventArgs(selectedItem));
                if (selectedItem is not null)
                    Invalidate(DrawingUtils.InflateRectangle(selectedItem.Bounds, 2));
            }
        }

        /// <summary>
        /// False after items are added; OnPaint recomputes layout before drawing when it is false.
        /// </summary>
        private bool layoutCalculated = false;

        private int itemPadding = 10;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemPadding { get => itemPadding; set => itemPadding = value; }

        private int iconSize = 16;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int IconSize { get => iconSize; set => iconSize = value; }

        /// <summary>
        /// Also used as the scroll SmallChange, so one wheel or arrow step moves by one primary
        /// item height.
        /// </summary>
        private int itemHeight = 16;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemHeight { get => itemHeight; set => itemHeight = value; }

        private int secondaryIconSize = 16;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SecondaryIconSize { get => secondaryIconSize; set => secondaryIconSize = value; }

        private int secondaryItemHeight = 16;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SecondaryItemHeight { get => secondaryItemHeight; set => secondaryItemHeight = value; }

        private int itemOffset = 5;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemOffset { get => itemOffset; set => itemOffset = value; }

        public VerticalMenuControl()
        {
            // The processor is created before InitializeComponent, but the timer is attached only
            // afterwards, because InitializeComponent creates animationTimer.
            layerProcessor = new(this, true);
            layerProcessor.MaximumScrollValue = GetMaximumScrollValue;
            InitializeComponent();
            layerProcessor.SetAnimationTimer(animationTimer);
        }

        #region Scrolling
        /// <summary>
        /// Stores the value, moves the layer processor's scroll offset and repaints the whole
        /// control.
        /// </summary>
        int IScrollBar.Value { get => value; set { this.value = value; layerProcessor.ScrollPosition = value; Invalidate(); } }
        /// <summary>
        /// Plain stored values; CalculateLayout fills Maximum, LargeChange and SmallChange.
        /// </summary>
        int IScrollBar.Minimum { get; set; }
        int IScrollBar.Maximum { get; set; }
        int IScrollBar.SmallChange { get; set; }
        int IScrollBar.LargeChange { get; set; }

        /// <summary>
        /// Handlers are accepted and ignored; the control raises neither this event nor
        /// ValueChanged.
        /// </summary>
        event ScrollEventHandler IScrollBar.Scroll
        {
            add { }
            remove { }
        }

        event EventHandler IScrollBar.ValueChanged
        {
            add { }
            remove { }
        }

        Control IScrollBar.Parent { get => Parent; set => Parent = value; }
        #endregion

        private int value;
        private DrawnControls.ControlLayerProcessor<VerticalMenuControl> layerProcessor;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyTheme();
        }

        /// <summary>
        /// Gives how far content reaches past the control's bottom. A last visible item ending at
        /// 600 in a 422-high control gives 178, and content shorter than the control gives a
        /// negative value. It returns 0 when no item is visible.
        /// </summary>
        private static int GetMaximumScrollValue(VerticalMenuControl control)
        {
            if (control.MenuItems.Count == 0)
                return 0;
            MenuItem? lastVisible = control.MenuItems.LastOrDefault(x => x.Visible);
            if (lastVisible is null)
                return 0;
            return lastVisible.Bounds.Bottom - control.Height;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                ApplyTheme();
            }
        }

        private void ApplyTheme()
        {
        }

        private void CalculateLayout(Graphics g)
        {
            // Computed once and passed to every item, so each lays out knowing whether any item in
            // the list has an image.
            bool atLeastOneMenuItemHasAnImage = menuItems.Any(x => x.Image is not null);

            int yPos = 0;

            // Each visible item is placed at the running yPos and returns the height it used,
            // which stacks them; hidden items take no space.
            foreach (MenuItem mi in menuItems)
            {
                if (mi.Visible)
                    yPos += mi.CalculateLayout(g, yPos, atLeastOneMenuItemHasAnImage);
            }

            layerProcessor.UpdateLayout();
            // The pattern match reaches the explicitly implemented IScrollBar members, which are
            // not accessible through this directly.
            if (this is IScrollBar thiz)
            {
                // Maximum is the scroll range plus one page, so Maximum − LargeChange equals the
                // furthest scroll; with 178 and a height of 422, Maximum is 600.
                thiz.Maximum = layerProcessor.MaximumScrollValue(this) + Height;
                thiz.LargeChange = Height;
                thiz.SmallChange = ItemHeight;
            }

            layoutCalculated = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            if (!layoutCalculated)
                CalculateLayout(g);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.High;

            // Clears with the parent's color and then fills a rounded rectangle with BackColor, so
            // the corners outside the rounding show the parent.
            if (Parent is not null)
            {
                g.Clear(Parent.BackColor);
                GraphicsPath path = DrawingUtils.GetRoundRectPath2(new Rectangle(0, 0, Width - 1, Height - 1), ApplicationRenderer.GetScaled(this).DefaultRounding);
                g.FillPath(new SolidBrush(BackColor), path);
            }

            // Items are drawn between Begin and EndScrolledView so their content coordinates are
            // shifted by the scroll position. The processor's own Draw comes last, on top of them.
            layerProcessor.BeginScrolledView(g);
            foreach (MenuItem mi in menuItems)
            {
                if (mi.Visible)
                    mi.Draw(g, hoverItem == mi, selectedItem == mi);
            }
            layerProcessor.EndScrolledView(g);

            layerProcessor.Draw(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The layer processor gets the click first; an item is clicked only when the processor
            // did not handle it and the hovered item is enabled.
            if (!layerProcessor.MouseDown(e) && hoverItem is not null && hoverItem.Enabled)
            {
                hoverItem.PerformClick();
                OnMenuItemClick(new(hoverItem));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!layerProcessor.MouseMove(e))
                HoverItem = GetMenuItemAt(e.Location);
            else
                hoverItem = null;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HoverItem = null;
            layerProcessor.MouseLeave(e);
            // Pairs with EnterControl in OnMouseEnter.
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        private MenuItem? GetMenuItemAt(Point location)
        {
            // Converts control coordinates to content coordinates; a point at y 50 with scroll 100
            // tests against y 150.
            location.Y += layerProcessor.ScrollPosition;
            // Disabled items are never hit. Where bounds overlap, the earliest item in the list
            // wins.
            return menuItems.Where(x => x.Enabled && x.Bounds.Contains(location)).FirstOrDefault();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        public MenuItem Add(string name, string caption, AnyImage? image = null, object? tag = null, Color? backgroundColor = null, bool visible = true, bool isSecondaryItem = false)
        {
            MenuItem menuItem = new(this, name, caption)
            {
                Image = image,
                Tag = tag,
                BackgroundColor = backgroundColor ?? Color.Transparent,
                IsSecondaryItem = isSecondaryItem,
                Visible = visible
            };
            menuItems.Add(menuItem);
            // No repaint is requested here; the new layout takes effect at the next paint.
            layoutCalculated = false;
            return menuItem;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Reading Handle creates the window handle if it does not exist yet.
            if (!IsDisposed)
                using (Graphics g = Graphics.FromHwnd(Handle))
                    CalculateLayout(g);
        }

        public MenuItem AddSeparator()
        {
            // MenuSeparator is returned as a MenuItem and lays out and draws in sequence like any
            // other item.
            MenuSeparator item = new(this);
            menuItems.Add(item);
            layoutCalculated = false;
            return item;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }

        public void ProcessMouseWheel(MouseEventArgs e)
        {
            // Goes through the explicit IScrollBar view so the helper's Value writes move the
            // layer processor's scroll position.
            GarreTix.Common.Gui.Utils.ControlUtils.DoSystemMouseWheelScroll((IScrollBar)this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        /// <summary>
        /// Recomputes layout immediately on a temporary Graphics without requesting a repaint.
        /// </summary>
        internal void UpdateContent()
        {
            using Graphics g = CreateGraphics();
            CalculateLayout(g);
        }
    }
}
