/*
 * Renders a paged strip of gallery items inside a ribbon, with up, down and drop-down buttons
 * stacked on its right edge. Items come from Groups, which is either a stored list or, when a data
 * provider is set, a list fetched again on each access. UpdateLayout flattens the groups, takes
 * the slice for currentPage and gives each item a RibbonGalleryItemInfo holding its bounds.
 * CalculateLayout places the buttons and then runs UpdateLayout, Draw paints that slice, and the
 * mouse handlers hit-test items and buttons to track hoverItem and raise selection. The drop-down
 * button opens the whole gallery in a pop-up sized from the item count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
    public class RibbonGallery : RibbonItem
    {
        public delegate void ItemSelectedEventHandler(object sender, ItemEventArgs e);

        private readonly RibbonSpecialButton upButton = new RibbonSpecialButton();
        private readonly RibbonSpecialButton downButton = new RibbonSpecialButton();
        private readonly RibbonSpecialButton dropDownButton = new RibbonSpecialButton();
        /// <summary>
        /// Hit targets for the three side buttons, filled by Initialize; UpdateHoverInfo tests them
        /// after the item slots.
        /// </summary>
        private List<IRibbonHitControl> controls = new List<IRibbonHitControl>();
        private int itemWidth = 80;
        private Size itemOffset = new Size(8, 8);
        private int padding = 2;
        private int galleryItemsCount = 4;
        /// <summary>
        /// Layout slots for the items on the current page only, rebuilt by UpdateLayout; existing
        /// entries for the same item are reused.
        /// </summary>
        private List<RibbonGalleryItemInfo> itemInfos = new List<RibbonGalleryItemInfo>();
        private List<RibbonGalleryGroup> groups = new List<RibbonGalleryGroup>();
        /// <summary>
        /// Time the pop-up last closed, read by ClickDropDownButton to ignore a click that arrives
        /// right after closing.
        /// </summary>
        private DateTime ownedDropDownClosedTime;
        private EnhancedDropDownControl dropDownControl;
        private IRibbonHitControl hoverItem;
        private int currentPage;
        /// <summary>
        /// Version last returned by the data provider through the ref argument; Draw compares it
        /// with CurrentDataVersion to decide whether to relayout.
        /// </summary>
        private int loadedVersion;
        private IDynamicGalleryItemsProvider dataProvider;

        public event ItemSelectedEventHandler ItemSelected;
        /// <summary>
        /// Notifies in a fixed order: the ribbon-wide gallery event first, then DefaultAction, then
        /// ItemSelected subscribers.
        /// </summary>
        protected void OnItemSelected(ItemEventArgs e)
        {
            RibbonBar.OnRibbonGalleryItemSelected(new RibbonGalleryEventArgs(this, e.Item));
            if (DefaultAction != null) DefaultAction(new ActionInput(this, e.Item));
            if (ItemSelected != null) ItemSelected(this, e);
        }

        public int CurrentPage
        {
            get { return currentPage; }
            // Clamped only from above; with no items TotalPages is -1, so the page becomes -1 and
            // UpdateLayout then returns early.
            set { currentPage = Math.Min(value, TotalPages); }
        }

        public int ItemWidth
        {
            get { return itemWidth; }
            set { itemWidth = value; UpdateLayout(); }
        }

        /// <summary>
        /// Gets the height of the item.
        /// </summary>
        /// <value>
        /// The height of the item.
        /// </value>
        public int ItemHeight
        {
            // Default example: a bounds height of 40, padding 2 and an offset height of 8 give 40
            // - 4 - 8 = 28.
            get { return Bounds.Height - padding*2 - itemOffset.Height; }
        }

        public Size ItemOffset
        {
            get { return itemOffset; }
            set { itemOffset = value; }
        }

        public int Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        public int GalleryItemsCount
        {
            get { return galleryItemsCount; }
            set
            {
                galleryItemsCount = value;
                // Width fits every slot plus padding and 10 pixels for the button column; with
                // defaults, 4 * (80 + 8) + 4 + 10 = 366.
                Size = new Size(galleryItemsCount * (itemWidth + itemOffset.Width) + padding * 2 + 10, 40);
                UpdateLayout();
            }
        }

        public List<RibbonGalleryGroup> Groups
        {
            get
            {
                if (dataProvider != null)
                {
                    // Every read calls the provider again and replaces the stored list, and
                    // loadedVersion is updated through ref.
                    groups = dataProvider.GetData(ref loadedVersion, RibbonBar.DeviceDpi);
                    return groups;
                }
                return groups;
            }
            set { groups = value; UpdateLayout(); }
        }

        public IDynamicGalleryItemsProvider DataProvider
        {
            get { return dataProvider; }
            set { dataProvider = value; }
        }

        public override Rectangle Bounds
        {
            get { return base.Bounds; }
            set { base.Bounds = value; UpdateLayout(); }
        }

        public int TotalPages
        {
            get
            {
                int itemsCount = 0;
                if (Groups != null)
                {
                    itemsCount = Groups.Sum(x => x.Items.Count);
                }
                // Zero-based index of the last page; for example, 10 items at 4 per page gives
                // ceil(2.5) - 1 = 2, so pages 0 to 2.
                return (int)Math.Ceiling((float)itemsCount / GalleryItemsCount) - 1;
            }
        }

        protected RibbonGallery()
        {
            Initialize();
        }

        public RibbonGallery(int itemsPerPage) : this()
        {
            Size = new Size(itemsPerPage * (itemWidth + 4) + padding * 2 + 10, 40);
        }

        public RibbonGallery(RibbonGallery ribbonGallery) : base(ribbonGallery)
        {
            Initialize();

            // Shares the source's subscribers, data provider and group objects; the group list
            // itself is a new list, and Initialize has already wired this instance's own buttons.
            ItemSelected = ribbonGallery.ItemSelected;
            currentPage = ribbonGallery.currentPage;
            itemWidth = ribbonGallery.itemWidth;
            itemOffset = ribbonGallery.itemOffset;
            padding = ribbonGallery.padding;
            galleryItemsCount = ribbonGallery.galleryItemsCount;
            itemInfos = new List<RibbonGalleryItemInfo>(itemInfos);
            groups = new List<RibbonGalleryGroup>(ribbonGallery.groups);
            dataProvider = ribbonGallery.dataProvider;
            loadedVersion = ribbonGallery.loadedVersion;
        }

        private void Initialize()
        {
            StretchVertically = true;
            // Each button's paint and click are routed to this gallery, so arrow colours follow
            // the enabled state that UpdateButtons sets.
            downButton.Paint = (button, g) => DrawDownButton(button, g);
            upButton.Paint = (button, g) => DrawUpButton(button, g);
            dropDownButton.Paint = (button, g) => DrawDropDownButton(button, g);
            downButton.Click += DownButton_Click;
            upButton.Click += UpButton_Click;
            dropDownButton.Click += DropDownButton_Click;
            controls.Add(downButton);
            controls.Add(upButton);
            controls.Add(dropDownButton);
            UpdateButtons();
        }

        private void DropDownButton_Click(object sender, EventArgs e)
        {
            ClickDropDownButton();
        }

        private void ClickDropDownButton()
        {
            // A click within 50 ms of the pop-up closing is swallowed and the timestamp is
            // refreshed, so a click that closes the pop-up does not open it again at once.
            if (ownedDropDownClosedTime != DateTime.MinValue)
            {
                var span = DateTime.Now.Subtract(ownedDropDownClosedTime);
                if (span.TotalMilliseconds < 50)
                {
                    ownedDropDownClosedTime = DateTime.Now;
                    return;
                }
            }
            // Any previous pop-up is disposed so that only one is open at a time.
            if (dropDownControl != null)
            {
                dropDownControl.Dispose();
                dropDownControl = null;
            }
            var bounds = Bounds;
            var screenPoint = PointToScreen(new Point(bounds.X, bounds.Bottom));
            var galleryControl = new RibbonGalleryControl(this) { ItemSize = new Size(ItemWidth, ItemHeight) };
            dropDownControl = new EnhancedDropDownControl(galleryControl);
            dropDownControl.Closed += DropDownControl_Closed;
            galleryControl.Owner = dropDownControl;
            dropDownControl.Width = Math.Max(bounds.Width + 2, 300);
            // Height is rows times the gallery's own height, capped at two-thirds of the primary
            // screen; for example, width 300 at item width 80 gives 3 per row, so 10 items need 4
            // rows, 4 * 40 = 160.
            dropDownControl.Height = Math.Min(Screen.PrimaryScreen.Bounds.Height / 3 * 2, CountGalleryRows(dropDownControl.Width) * this.bounds.Height);
            var parent = RibbonBar.GetDropDownParent();
            dropDownControl.Show(parent, new Rectangle(screenPoint.X, screenPoint.Y, 1, 1), true);
        }

        private void DropDownControl_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ownedDropDownClosedTime = DateTime.Now;
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            currentPage = Math.Max(currentPage - 1, 0);
            UpdateButtons();
            RibbonBar.Invalidate();
        }

        /// <summary>
        /// Up is enabled only after the first page and down only before TotalPages; with no items
        /// both stay disabled.
        /// </summary>
        private void UpdateButtons()
        {
            upButton.Enabled = currentPage > 0;
            downButton.Enabled = currentPage < TotalPages;
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            currentPage = Math.Min(currentPage + 1, TotalPages);
            UpdateButtons();
            RibbonBar.Invalidate();
        }

        private void DrawDropDownButton(RibbonSpecialButton button, Graphics g)
        {
            CommonShapes.DrawDropDownArrow(g, button.Enabled ? RibbonBar.Style.ItemForeColor : RibbonBar.Style.DisabledItemForeColor, DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), dropDownButton.Bounds, false));
        }

        private void DrawDownButton(RibbonSpecialButton button, Graphics g)
        {
            CommonShapes.DrawDownArrow(g, button.Enabled ? RibbonBar.Style.ItemForeColor : RibbonBar.Style.DisabledItemForeColor, DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), downButton.Bounds, false));
        }

        private void DrawUpButton(RibbonSpecialButton button, Graphics g)
        {
            CommonShapes.DrawUpArrow(g, button.Enabled ? RibbonBar.Style.ItemForeColor : RibbonBar.Style.DisabledItemForeColor, DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), upButton.Bounds, false));
        }

        public override void CalculateLayout(Graphics g, PaintContext context)
        {
            base.CalculateLayout(g, context);
            var y = this.bounds.Y;
            // Buttons take a 15-pixel column at the right, split into thirds; the drop-down button
            // runs to the bottom so it absorbs the rounding, e.g. a height of 40 gives 13, 13 and
            // 14.
            var left = this.bounds.Right - 15;
            var height = this.bounds.Height / 3;

            upButton.Bounds = new Rectangle(left, y, 15, height);
            downButton.Bounds = new Rectangle(left, y + this.bounds.Height / 3, 15, height);
            dropDownButton.Bounds = new Rectangle(left, y + this.bounds.Height / 3 * 2, 15, this.bounds.Bottom - downButton.Bounds.Bottom);
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            // A negative page, as set when there are no items, stops the relayout.
            if (currentPage < 0) return;
            if (Groups == null) return;
            // Old slots are keyed by item so a slot kept on the page keeps its object, which lets
            // hoverItem still compare equal.
            var dictionaryOfItemInfos = itemInfos.ToDictionary(key => key.Item, item => item);
            itemInfos.Clear();
            itemInfos.Capacity = this.Groups.Count;
            int itemHeight = ItemHeight;
            int left = 0;
            var galleryItems = Groups.SelectMany(i => i.Items).ToList();
            // Only the items of the current page get slots; page 1 at 4 per page covers flat
            // indices 4 to 7.
            int itemFirstIndex = currentPage * GalleryItemsCount;
            for (int i = itemFirstIndex; i < Math.Min(galleryItems.Count, itemFirstIndex + GalleryItemsCount); i++)
            {
                var galleryItem = galleryItems[i];
                var itemInfo = dictionaryOfItemInfos.ContainsKey(galleryItem) ? dictionaryOfItemInfos[galleryItem] : new RibbonGalleryItemInfo(galleryItem);
                itemInfos.Add(itemInfo);
                // Slots run left to right from the padded edge, inset by half the offset; with
                // defaults the k-th slot starts at Bounds.X + 6 + k * 88.
                var bounds = new Rectangle(left + this.Bounds.X + padding + itemOffset.Width / 2, Bounds.Y + padding + itemOffset.Height / 2, itemWidth, itemHeight);
                itemInfo.Bounds = bounds;
                left += bounds.Width + itemOffset.Width;
            }
            // Clamps the page after items shrink, then syncs the buttons to it.
            currentPage = Math.Min(currentPage, TotalPages);
            UpdateButtons();
        }

        private int CountGalleryRows(int width)
        {
            // Items per row come from the pop-up width, and the row count is the total item count
            // divided by that, rounded up.
            var itemsPerRow = (int)Math.Floor(((float)width / itemWidth));
            var itemsCount = 0;
            if (Groups != null)
            {
                itemsCount = Groups.Sum(x => x.Items.Count);
            }
            return (int)Math.Ceiling(((float)itemsCount / itemsPerRow));
        }

        public override void Draw(PaintEventArgs e, PaintContext context)
        {
            // The provider's version changed since the last fetch, so the slots are rebuilt before
            // painting.
            if (dataProvider != null && dataProvider.CurrentDataVersion != loadedVersion)
            {
                UpdateLayout();
            }
            var g = e.Graphics;
            RibbonBar.Renderer.DrawGalleryBody(g, Bounds);
            var groups = Groups;
            for (int i = 0; i < itemInfos.Count; i++)
            {
                var itemInfo = itemInfos[i];
                if (itemInfo == hoverItem)
                {
                    // The hover highlight is grown by the item offset so it fills the gap around
                    // the slot.
                    var hoverBounds = Rectangle.Round(DrawingUtils.InflateRectangle(itemInfo.Bounds, itemOffset));
                    RibbonBar.Renderer.DrawHoverItem(g, hoverBounds);
                }
                itemInfo.Draw(e, RibbonBar.Style.ItemFont, RibbonBar);
            }
            downButton.Draw(e.Graphics, hoverItem == downButton);
            upButton.Draw(e.Graphics, hoverItem == upButton);
            dropDownButton.Draw(e.Graphics, hoverItem == dropDownButton);
            if (PermanentlyNotAvailable)
                RibbonBar.Renderer.DrawPermanentlyNotAvailable(g, Bounds);
        }

        /// <summary>
        /// A click on an item raises selection first and closes a floating group drop-down;
        /// PerformClick then runs on whichever target was hit, which drives the side buttons' click
        /// handlers.
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);
            UpdateHoverInfo(e);
            if (hoverItem != null)
            {
                var itemInfo = hoverItem as RibbonGalleryItemInfo;
                if (itemInfo != null)
                {
                    OnItemSelected(new ItemEventArgs(itemInfo.Item));
                    if (RibbonBarBody.IsFloating)
                    {
                        RibbonBar.GroupDropDown.Close();
                    }
                }
                hoverItem.PerformClick();
            }
        }

        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
            UpdateHoverInfo(e);
            Invalidate(false);
        }

        public override void MouseLeave()
        {
            base.MouseLeave();
            hoverItem = null;
        }

        /// <summary>
        /// Side buttons are tested after the items, so when both contain the point the button wins.
        /// </summary>
        private void UpdateHoverInfo(MouseEventArgs e)
        {
            foreach (var itemInfo in itemInfos)
            {
                if (itemInfo.Contains(e.Location))
                {
                    hoverItem = itemInfo;
                }
            }
            foreach (var control in controls)
            {
                if (control.Contains(e.Location))
                {
                    hoverItem = control;
                }
            }
        }

        /// <summary>
        /// Lets the pop-up gallery report a choice through the same notification path as a click in
        /// the strip.
        /// </summary>
        internal void Select(RibbonGalleryItemInfo item)
        {
            OnItemSelected(new ItemEventArgs(item.Item));
        }

        protected override void DoDefaultAction()
        {
            ClickDropDownButton();
        }

        public override RibbonItem Clone()
        {
            return new RibbonGallery(this);
        }
    }
}
