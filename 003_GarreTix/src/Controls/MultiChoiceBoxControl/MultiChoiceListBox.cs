/*
 * A Windows Forms control that shows MultiChoiceOption items as chips. Top-level items flow left
 * to right and wrap into rows, and any nested options are laid out in a block under their parent's
 * own content. UpdateLayout measures everything and stores each item's Bounds in content
 * coordinates. Painting and hit-testing then convert between those and screen coordinates using
 * scrollBar.Value. The mouse handlers share the hover, selection, drag and rubber-band fields to
 * select, reorder and nest items, and typing a letter or digit opens a search panel that hides
 * non-matching top-level items.
 */
using System.ComponentModel;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.Properties;
using Button = System.Windows.Forms.Button;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Panel = System.Windows.Forms.Panel;
using ScrollBar = GarreTix.Controls.ThemedControls.ThemedVScrollBar;
using Size = System.Drawing.Size;
using TextBox = System.Windows.Forms.TextBox;
using UserControl = System.Windows.Forms.UserControl;

namespace GarreTix.Controls.MultiChoiceBoxControl;

public class MultiChoiceListBox : UserControl, IGlobalScrollable
{
    /// <summary>
    /// The single current item. It anchors Shift range selection and is the lead item when a drag
    /// starts.
    /// </summary>
    private MultiChoiceOption selectedItem;
    private MultiChoiceOption hoverItem;
    /// <summary>
    /// Pointer position during a drag, in screen coordinates, since dragged items are painted
    /// without the scroll transform.
    /// </summary>
    private Point draggingLocation;
    /// <summary>
    /// Non-null while a drag is in progress; it is set on the first left-button move after pressing
    /// on an item.
    /// </summary>
    private MultiChoiceOption draggedItem;
    /// <summary>
    /// Snapshot of the selection taken when the drag starts. These items are skipped by painting
    /// and hit-testing so the items beneath them can become drop targets.
    /// </summary>
    private List<MultiChoiceOption> draggedItems;
    private List<MultiChoiceOption> items = new List<MultiChoiceOption>();
    private Padding itemPadding = new Padding(4);
    private Size imageSize = new Size(24, 24);
    private int horizontalItemOffset = 5;
    private int verticalItemOffset = 5;
    private bool allowItemNesting = true;
    private bool allowDragging = true;
    private bool allowAreaSelection = true;
    private bool allowFiltering = true;
    private bool allowRemoveSelected = true;
    private List<MultiChoiceOption> selectedItems = new List<MultiChoiceOption>();
    /// <summary>
    /// Drop target under the pointer during a drag, used only to paint the drop indicator.
    /// </summary>
    private DropTargetInfo draggingHoverTarget;

    /// <summary>
    /// Rubber-band rectangle in screen coordinates; it is converted with GetRealBounds before
    /// hit-testing.
    /// </summary>
    private Rectangle selectionBounds;
    private bool isSelectionDisplayed;
    private Point startLocation;
    /// <summary>
    /// A plain flag rather than a counter, so the first EndUpdate re-enables layout even if
    /// BeginUpdate was called more than once.
    /// </summary>
    private bool updating;
    private IContainer components;
    private ScrollBar scrollBar;
    private Panel searchPanel;
    private Button closeButton;
    private PictureBox searchIcon;
    private TextBox searchTextBox;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Size DefaultItemSize { get; set; } = new Size(70, 28);

    /// <summary>
    /// Raised once for each item that MoveItemAfter relocates.
    /// </summary>
    public event ItemsEventHandler ItemsMoved;

    private void OnItemsMoved(ItemsEventArgs e)
    {
        ItemsMoved?.Invoke(this, e);
    }

    /// <summary>
    /// Raised once for each dragged item that becomes a nested option of the drop target.
    /// </summary>
    public event ItemsEventHandler ItemsNested;

    private void OnItemsNested(ItemsEventArgs e)
    {
        ItemsNested?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when the selection state changes.
    /// </summary>
    public event EventHandler SelectionChanged;

    /// <summary>
    /// Raises the <see cref="SelectionChanged"/> event.
    /// </summary>
    /// <param name="e">EventArgs</param>
    private void OnSelectionChanged(EventArgs e)
    {
        SelectionChanged?.Invoke(this, e);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ICollection<MultiChoiceOption> Items { get { return items.AsReadOnly(); } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Padding ItemPadding { get => itemPadding; set => itemPadding = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Size ImageSize { get => imageSize; set => imageSize = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int HorizontalItemOffset { get => horizontalItemOffset; set => horizontalItemOffset = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int VerticalItemOffset { get => verticalItemOffset; set => verticalItemOffset = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowItemNesting { get => allowItemNesting; set => allowItemNesting = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowDragging { get => allowDragging; set => allowDragging = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowAreaSelection { get => allowAreaSelection; set => allowAreaSelection = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowFiltering { get => allowFiltering; set => allowFiltering = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowRemoveSelected { get => allowRemoveSelected; set => allowRemoveSelected = value; }
    /// <summary>
    /// The setter raises SelectionChanged on every assignment, even when the value does not change.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public MultiChoiceOption SelectedItem
    {
        get
        {
            return selectedItem;
        }
        set
        {
            selectedItem = value;
            OnSelectionChanged(EventArgs.Empty);
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public List<MultiChoiceOption> SelectedItems => selectedItems;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public MultiChoiceOption HoverItem { get => hoverItem; private set => hoverItem = value; }
    /// <summary>
    /// Width available to items, computed with the same formula CalculateLayout uses for wrapping.
    /// The height is the whole client height.
    /// </summary>
    public Size ContentSize
    {
        get
        {
            int width = ClientSize.Width - Padding.Horizontal - (scrollBar.Visible ? scrollBar.Width : 0);
            return new Size(width, ClientSize.Height);
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font SmallFont { get; set; }

    /// <summary>
    /// InitializeComponent must run first, because scrollBar is read by layout, painting and
    /// ContentSize.
    /// </summary>
    public MultiChoiceListBox()
    {
        InitializeComponent();
        UpdateSmallFont();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        UpdateSmallFont();
    }

    private void UpdateSmallFont()
    {
        // Half the main font size, but never below 6 points. For example, 9pt gives 6pt (4.5 is
        // clamped) and 16pt gives 8pt.
        SmallFont = new Font(Font.FontFamily, Math.Max(Font.Size / 2, 6), Font.Style);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Re-flows the items so rows wrap to the new width.
        UpdateLayout();
    }

    /// <summary>
    /// Called at the end of every paint, so the scroll range follows the most recent layout.
    /// </summary>
    private void SetScrollBars()
    {
        if (items.Count > 0)
        {
            // The range is the bottom of the last item in list order plus the vertical gap, in
            // content coordinates.
            scrollBar.Maximum = Math.Max(items.Last().Bounds.Bottom + verticalItemOffset, 0);
            scrollBar.SmallChange = 10;
            // One page equals the control's height.
            scrollBar.LargeChange = Height;
            scrollBar.Visible = scrollBar.Maximum != 0;
        }
        else
        {
            scrollBar.Maximum = 0;
            scrollBar.Visible = false;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        // The clip rectangle is in screen coordinates. Adding the scroll value moves it into
        // content coordinates so it can be compared with item Bounds.
        Rectangle visibleBounds = e.ClipRectangle;
        visibleBounds.Y += scrollBar.Value;
        // The translation lets items be drawn at their stored content-coordinate Bounds.
        g.TranslateTransform(0, -scrollBar.Value);

        foreach (MultiChoiceOption item in items)
        {
            if (!item.Visible)
                continue;

            if (!item.Bounds.IntersectsWith(visibleBounds))
                continue;

            // Dragged items are skipped here and drawn later, after the transform is reset, at the
            // pointer position.
            if (draggedItems != null && draggedItems.Contains(item))
                continue;

            item.Draw(g, hoverItem == item, selectedItems.Contains(item), selectedItem == item, this.DeviceDpi);
            // Nested options are drawn only after their parent passes the visibility, view and
            // drag checks.
            DrawNestedItems(g, item, visibleBounds);
        }

        if (draggingHoverTarget != null)
        {
            if (draggingHoverTarget.OverItem != null)
            {
                g.DrawRectangle(new Pen(Color.DodgerBlue, 3), draggingHoverTarget.OverItem.Bounds);
            }
            else if (draggingHoverTarget.AfterItem != null)
            {
                Rectangle bounds = draggingHoverTarget.AfterItem.Bounds;
                g.DrawLine(new Pen(Color.DodgerBlue, 3), bounds.Right + 4, bounds.Y, bounds.Right + 4, bounds.Bottom);
            }
        }

        // Everything drawn after this point is in screen coordinates.
        g.ResetTransform();

        if (draggedItem != null)
            DrawDraggedItem(g);

        if (isSelectionDisplayed)
        {
            g.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)), selectionBounds);
            g.DrawRectangle(new Pen(Color.FromArgb(200, Color.White), 3), selectionBounds);
            g.DrawRectangle(Pens.DodgerBlue, selectionBounds);
        }

        // Changing the scroll bar's visibility alters the width used by the next layout pass.
        SetScrollBars();
    }

    private void DrawNestedItems(Graphics g, MultiChoiceOption item, Rectangle viewBounds)
    {
        foreach (MultiChoiceOption nestedItem in item.NestedOptions)
        {
            if (!nestedItem.Visible)
                continue;

            if (!nestedItem.Bounds.IntersectsWith(viewBounds))
                continue;

            if (draggedItems != null && draggedItems.Contains(nestedItem))
                continue;

            nestedItem.Draw(g, hoverItem == nestedItem, selectedItems.Contains(nestedItem), selectedItem == nestedItem, this.DeviceDpi);
        }
    }

    private void DrawDraggedItem(Graphics g)
    {
        // At most four dragged items are drawn. They are drawn from the back (index 3) to the
        // front (index 0), so the first item ends up on top. UpdateDraggedItemsPositions gives
        // each one a 10px diagonal offset.
        int rotateLimit = Math.Min(draggedItems.Count, 4);
        if (rotateLimit > 1)
        {
            for (int i = rotateLimit - 1; i >= 0; i--)
                draggedItems[i].Draw(g, false, false, false, this.DeviceDpi);
        }
        else
        {
            // With a single dragged item, the lead item is drawn alone.
            draggedItem.Draw(g, false, false, false, this.DeviceDpi);
        }
    }

    /// <summary>
    /// Needs a Graphics so items can measure their text. Nested layout for each item is computed
    /// first, because the item's width is the wider of its own content and its nested block.
    /// </summary>
    private void CalculateLayout(Graphics g)
    {
        // Available width. For example, a width of 281 with Padding 2 and a visible 17px scroll
        // bar gives 281-4-17 = 260.
        int x = ClientSize.Width - Padding.Horizontal - (scrollBar.Visible ? scrollBar.Width : 0);
        int left = Padding.Left;
        int top = Padding.Top;
        int rowHeight = 0;

        foreach (MultiChoiceOption item in items)
        {
            if (!item.Visible)
                continue;

            Size nestedSize = CalculateNestedLayout(g, item, x);

            Size contentSize = item.GetSize(g, this.DeviceDpi);

            int itemWidth = Math.Max(contentSize.Width, nestedSize.Width);
            // Wraps to a new row when the item would pass the available width. The first item on a
            // row is placed even if it is wider than the row.
            if (left + itemWidth > x)
            {
                // The next row starts below the tallest item of the previous row, including its
                // nested block.
                top += rowHeight + verticalItemOffset;
                left = Padding.Left;
                rowHeight = 0;
            }

            // Bounds covers the item together with its nested block, while ContentBounds covers
            // only the item's own chip.
            item.Bounds = new Rectangle(left, top, itemWidth, contentSize.Height + nestedSize.Height);
            item.ContentBounds = new Rectangle(left, top, contentSize.Width, contentSize.Height);

            // Offset nested items to position them below the main item
            foreach (MultiChoiceOption nested in item.NestedOptions)
            {
                Rectangle nestedBounds = nested.Bounds;
                // CalculateNestedLayout left nested Bounds relative to the parent, so they are
                // shifted to the parent's left edge and just below its content.
                nestedBounds.Offset(left, top + contentSize.Height);
                nested.Bounds = nestedBounds;
                nested.ContentBounds = nestedBounds;
            }

            left += item.Bounds.Width + horizontalItemOffset;
            rowHeight = Math.Max(item.Bounds.Height, rowHeight);
        }
    }

    /// <summary>
    /// Lays out nested options relative to their parent and returns the block size. Width is the
    /// rightmost row edge plus its trailing gap, and height is the total including the outer gaps.
    /// For example, with offsets of 5 and options 30x20 and 40x20 that fit in one row, they are
    /// placed at (5,5) and (40,5), giving Size(85, 30). With no nested options the result is
    /// Size(0,0).
    /// </summary>
    private Size CalculateNestedLayout(Graphics g, MultiChoiceOption item, int maxWidth)
    {
        int x = 0;
        int left = horizontalItemOffset;
        int top = verticalItemOffset;
        int rowHeight = verticalItemOffset;

        if (item.NestedOptions.Count > 0)
        {
            foreach (MultiChoiceOption nestedItem in item.NestedOptions)
            {
                Size size = nestedItem.GetSize(g, this.DeviceDpi);

                nestedItem.Bounds = new Rectangle(left, top, size.Width, size.Height);
                rowHeight = Math.Max(nestedItem.Bounds.Height, rowHeight);

                // Each option is placed first and moved to a new row if its right edge plus the
                // gap would pass maxWidth.
                if (left + size.Width + horizontalItemOffset > maxWidth)
                {
                    top += rowHeight + verticalItemOffset;
                    left = horizontalItemOffset;
                    rowHeight = 0;
                    nestedItem.Bounds = new Rectangle(left, top, size.Width, size.Height);
                }

                left += nestedItem.Bounds.Width + horizontalItemOffset;
                if (left > x)
                    x = left;
            }

            // Adds the height of the last row that was still open.
            if (left != horizontalItemOffset)
                top += rowHeight + verticalItemOffset;
        }
        else
        {
            left = 0;
            top = 0;
        }

        return new Size(x, top);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        startLocation = e.Location;
        isSelectionDisplayed = false;
        draggedItem = null;
        draggedItems = null;

        // The selection is kept when Ctrl is held or when the press lands on an item that is
        // already selected. Keeping it lets an existing multi-selection be dragged as a group.
        if ((ModifierKeys & Keys.Control) != Keys.Control && !selectedItems.Contains(hoverItem))
            selectedItems.Clear();

        // If the previous item is not in the top-level list (for example null or nested), IndexOf
        // returns -1 and the anchor is clamped to 0.
        int previousIndex = Math.Max(items.IndexOf(selectedItem), 0);

        // Writing the field rather than SelectedItem means SelectionChanged is not raised here.
        selectedItem = hoverItem;

        if (selectedItem != null)
        {
            int currentIndex = Math.Max(items.IndexOf(selectedItem), 0);

            if ((ModifierKeys & Keys.Control) == Keys.Control && selectedItems.Contains(selectedItem))
                selectedItems.Remove(selectedItem);
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // Adds the inclusive range between the anchor and the clicked item. For example,
                // an anchor of 2 and a click on 5 adds items 2 to 5 (5-2+1 = 4 items). Distinct
                // then builds a new list without duplicates.
                int i = Math.Min(previousIndex, currentIndex);
                selectedItems.AddRange(items.GetRange(i, Math.Max(previousIndex, currentIndex) - i + 1));
                selectedItems = selectedItems.Distinct().ToList();
            }
            else
            {
                if (!selectedItems.Contains(SelectedItem))
                    selectedItems.Add(selectedItem);
            }
        }
        else if (allowAreaSelection)
        {
            isSelectionDisplayed = true;
            selectionBounds = new Rectangle(e.Location, new Size(1, 1));
        }

        Invalidate();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // Only the old and new hover rectangles are repainted, after converting them to screen
        // coordinates.
        if (hoverItem != null)
            Invalidate(GetScreenBounds(hoverItem.Bounds));
        hoverItem = GetItemAt(e.Location);

        if (hoverItem != null)
            Invalidate(GetScreenBounds(hoverItem.Bounds));

        if (e.Button == MouseButtons.Left)
        {
            if (isSelectionDisplayed)
            {
                // Normalises the rubber band so it can be dragged in any direction. For example, a
                // start of (50,40) and a pointer at (20,70) give a rectangle at (20,40) that is
                // 30x30.
                int left = Math.Min(e.X, startLocation.X);
                int top = Math.Min(e.Y, startLocation.Y);
                selectionBounds = new Rectangle(left, top, Math.Max(e.X, startLocation.X) - left, Math.Max(e.Y, startLocation.Y) - top);
                Invalidate();
            }
            else if (allowDragging && selectedItem != null && draggedItem == null)
            {
                draggingLocation = e.Location;
                draggedItem = selectedItem;
                draggedItems = new List<MultiChoiceOption>(selectedItems);
                UpdateDraggedItemsPositions(draggingLocation);
            }
            else if (draggedItem != null)
            {
                draggingLocation = e.Location;
                UpdateDraggedItemsPositions(draggingLocation);

                draggingHoverTarget = GetDropTarget(e.Location);
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Places up to four dragged items at the pointer, each 10px further right and down than the
    /// previous one, matching the order DrawDraggedItem uses.
    /// </summary>
    private void UpdateDraggedItemsPositions(Point draggingLocation)
    {
        int rotateLimit = Math.Min(draggedItems.Count, 4);
        if (rotateLimit > 1)
        {
            for (int i = rotateLimit - 1; i >= 0; i--)
            {
                MultiChoiceOption item = draggedItems[i];
                Point location = draggingLocation;
                location.X += i * 10;
                location.Y += i * 10;
                item.MoveTo(location);
            }
        }
        else
        {
            draggedItem.MoveTo(draggingLocation);
        }
    }

    private Rectangle GetScreenBounds(Rectangle bounds)
    {
        bounds.Y -= scrollBar.Value;
        return bounds;
    }

    /// <summary>
    /// Converts a screen point to content coordinates. Nested options are tested before their
    /// parent because the parent's Bounds encloses them, so the innermost option wins.
    /// </summary>
    private MultiChoiceOption GetItemAt(Point location)
    {
        location.Y += scrollBar.Value;
        foreach (MultiChoiceOption item in items)
        {
            if (draggedItems != null && draggedItems.Contains(item))
                continue;

            foreach (MultiChoiceOption nested in item.NestedOptions)
            {
                if (draggedItems != null && draggedItems.Contains(nested))
                    continue;

                if (nested.Bounds.Contains(location))
                    return nested;
            }

            if (item.Bounds.Contains(location))
                return item;
        }

        return null;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        // Only an exact Ctrl modifier adds the rubber-band items to the existing selection.
        if (isSelectionDisplayed)
        {
            SelectItems(GetRealBounds(selectionBounds), ModifierKeys == Keys.Control);
            Invalidate();
        }

        if (draggedItem != null)
        {
            DropTargetInfo dropTarget = GetDropTarget(e.Location);
            foreach (MultiChoiceOption item in draggedItems)
            {
                // Dropping onto an item nests the dragged item only when nesting is allowed, the
                // dragged item has no children of its own and the target is top-level, which keeps
                // nesting to one level. Otherwise the item is moved after the target.
                if (dropTarget.OverItem != null && dropTarget.OverItem != item)
                {
                    if (allowItemNesting && item.NestedOptions.Count == 0 && dropTarget.OverItem.Parent == null)
                    {
                        // The item is detached from its current container, either the top-level
                        // list or its parent, before it is re-added.
                        if (item.Parent == null)
                            items.Remove(item);
                        else
                            item.Parent.RemoveNestedOption(item);
                        dropTarget.OverItem.AddNestedOption(item);
                        OnItemsNested(new ItemsEventArgs(item));
                    }
                    else
                    {
                        MoveItemAfter(item, dropTarget.OverItem);
                    }

                }

                else if (dropTarget.AfterItem != null && dropTarget.AfterItem != item)
                    MoveItemAfter(item, dropTarget.AfterItem);
            }

            // UpdateLayout recomputes all Bounds, so items dropped where there is no target return
            // to their laid-out places.
            draggedItem = null;
            draggedItems = null;
            draggingHoverTarget = null;
            UpdateLayout();
        }

        isSelectionDisplayed = false;
    }

    /// <summary>
    /// The item is always re-inserted into the top-level list, so a nested item moved this way
    /// becomes top-level. If afterItem is itself nested, IndexOf returns -1 and the item goes to
    /// the front of the list.
    /// </summary>
    private void MoveItemAfter(MultiChoiceOption draggedItem, MultiChoiceOption afterItem)
    {
        if (draggedItem.Parent == null)
            items.Remove(draggedItem);
        else
            draggedItem.Parent.RemoveNestedOption(draggedItem);
        items.Insert(items.IndexOf(afterItem) + 1, draggedItem);
        OnItemsMoved(new ItemsEventArgs(draggedItem));
    }

    /// <summary>
    /// AfterItem is looked up only when the pointer is not over any item.
    /// </summary>
    private DropTargetInfo GetDropTarget(Point location)
    {
        DropTargetInfo info = new DropTargetInfo();

        MultiChoiceOption options = GetItemAt(location);
        info.OverItem = options;
        if (options == null)
            info.AfterItem = GetPreviousItemAt(location);

        return info;
    }

    /// <summary>
    /// Picks, among top-level items whose right edge is left of the pointer, the one with the
    /// smallest horizontal distance plus its nearer vertical edge distance. For example, with the
    /// pointer at (200,50), an item with right edge 180 spanning 40 to 68 scores 20+10 = 30 and
    /// beats one with right edge 100 spanning the same rows, which scores 110. The result is null
    /// when no item is to the left.
    /// </summary>
    private MultiChoiceOption GetPreviousItemAt(Point location)
    {
        location.Y += scrollBar.Value;
        return items.Where(x => x.Bounds.Right < location.X)
            .OrderBy(x => Math.Abs(x.Bounds.Right - location.X) + Math.Min(Math.Abs(x.Bounds.Y - location.Y), Math.Abs(x.Bounds.Bottom - location.Y))).FirstOrDefault();
    }

    private Rectangle GetRealBounds(Rectangle bounds)
    {
        bounds.Y += scrollBar.Value;
        return bounds;
    }

    /// <summary>
    /// Bounds are in content coordinates, and only top-level items are tested. SelectionChanged is
    /// not raised.
    /// </summary>
    public void SelectItems(Rectangle bounds, bool addToSelection = false)
    {
        List<MultiChoiceOption> items = GetItems(bounds);
        if (!addToSelection)
            selectedItems.Clear();
        selectedItems.AddRange(items);
    }

    private List<MultiChoiceOption> GetItems(Rectangle bounds)
    {
        List<MultiChoiceOption> results = new List<MultiChoiceOption>();
        foreach (MultiChoiceOption item in items)
            if (item.Bounds.IntersectsWith(bounds))
                results.Add(item);
        return results;
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hoverItem = null;

        // Paired with EnterControl in OnMouseEnter; ProcessMouseWheel is this control's
        // IGlobalScrollable entry point.
        ScrollMessageFilter.Instance.LeaveControl(this);
    }

    /// <summary>
    /// Sets Owner before adding the item. Layout is deferred while BeginUpdate is in effect.
    /// </summary>
    public void Add(MultiChoiceOption item)
    {
        item.Owner = this;
        items.Add(item);
        if (!updating)
            UpdateLayout();
    }

    public void AddRange(IEnumerable<MultiChoiceOption> items)
    {
        foreach (MultiChoiceOption item in items)
        {
            item.Owner = this;
            this.items.Add(item);
        }
        if (!updating)
            UpdateLayout();
    }

    /// <summary>
    /// Creates a temporary Graphics for measuring, then invalidates; the resulting paint also
    /// refreshes the scroll bar.
    /// </summary>
    public void UpdateLayout()
    {
        using (Graphics g = CreateGraphics())
        {
            CalculateLayout(g);
        }
        Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);

        ScrollMessageFilter.Instance.EnterControl(this);
    }

    public void ProcessMouseWheel(MouseEventArgs e)
    {
        // Wheel input is ignored when everything fits and the scroll bar is hidden.
        if (scrollBar.Visible)
        {
            ControlUtils.DoSystemMouseWheelScroll(scrollBar, e);
        }
    }

    public void BeginUpdate()
    {
        updating = true;
    }

    public void EndUpdate()
    {
        updating = false;
        UpdateLayout();
    }

    /// <summary>
    /// Removes only from the top-level list.
    /// </summary>
    public void Remove(MultiChoiceOption item)
    {
        items.Remove(item);
        if (!updating)
            UpdateLayout();
    }

    public void RemoveSelected()
    {
        if (!AllowRemoveSelected)
            return;

        // Removals are batched, so layout runs once in EndUpdate. When nothing is multi-selected,
        // only the single selected item is removed.
        if (selectedItems != null && selectedItems.Count > 0)
        {
            BeginUpdate();
            foreach (MultiChoiceOption item in selectedItems)
                Remove(item);
            selectedItems.Clear();
            selectedItem = null;
            EndUpdate();
        }
        else if (selectedItem != null)
        {
            Remove(selectedItem);
            selectedItem = null;
        }
    }

    public void Clear()
    {
        items.Clear();
        UpdateLayout();
    }

    /// <summary>
    /// Painting depends on scrollBar.Value, so any scroll change needs a full repaint.
    /// </summary>
    private void scrollBar_ValueChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void scrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        Invalidate();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == (Keys.Control | Keys.A))
        {
            SelectAllVisible();
            return true;
        }

        if (keyData == Keys.Delete)
        {
            RemoveSelected();
            return true;
        }

        // Escape is consumed only while the search panel is shown; otherwise it passes to the base
        // handling.
        if (searchPanel.Visible && keyData == Keys.Escape)
        {
            EndSearch();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Selects only visible top-level items and clears the single selected item.
    /// </summary>
    private void SelectAllVisible()
    {
        IEnumerable<MultiChoiceOption> visibleItems = items.Where(x => x.Visible);
        selectedItems.Clear();
        selectedItems.AddRange(visibleItems);
        selectedItem = null;
        Invalidate();
    }

    /// <summary>
    /// Hides the panel, makes every item visible again and returns focus to the list so its key
    /// handling applies again.
    /// </summary>
    public void EndSearch()
    {
        if (searchPanel.Visible)
        {
            searchPanel.Visible = false;
            ResetFilter();
            Focus();
        }
    }

    /// <summary>
    /// Only top-level items are reset.
    /// </summary>
    public void ResetFilter()
    {
        foreach (MultiChoiceOption option in items)
        {
            option.Visible = true;
        }
        UpdateLayout();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        EndSearch();
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // A letter or digit typed on the list opens the search with that character as the first
        // text.
        if (char.IsLetterOrDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar))
        {
            StartFiltering(e.KeyChar.ToString());
            e.Handled = true;
        }
    }

    private void StartFiltering(string initialText)
    {
        if (!allowFiltering)
            return;

        // Setting Text raises TextChanged, so the filter is applied straight away. The caret is
        // then put at the end so further typing appends.
        searchPanel.Visible = true;
        searchTextBox.Text = initialText;
        searchTextBox.SelectionStart = searchTextBox.Text.Length;
        // The panel is docked along the bottom edge, 30px narrower than the client area.
        searchPanel.Bounds = new Rectangle(0, ClientSize.Height - searchPanel.Height, ClientSize.Width - 30, searchPanel.Height);
        searchTextBox.Focus();
    }

    /// <summary>
    /// While focused, mnemonic characters are sent to OnKeyPress, so they start a search instead of
    /// activating mnemonics.
    /// </summary>
    protected override bool ProcessMnemonic(char charCode)
    {
        if (Focused)
        {
            OnKeyPress(new KeyPressEventArgs(charCode));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returning false without calling the base skips dialog-key processing, so keys such as Tab
    /// and the arrows go on to the normal key events.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
        return false;
    }

    private void searchTextBox_TextChanged(object sender, EventArgs e)
    {
        ApplyFilter(searchTextBox.Text);
    }

    /// <summary>
    /// A case-insensitive substring match on top-level item text; empty text matches every item.
    /// The hover item is cleared because it may become hidden.
    /// </summary>
    private void ApplyFilter(string text)
    {
        hoverItem = null;
        text = text.ToLower();
        foreach (MultiChoiceOption item in items)
        {
            if (item.Text.ToLower().Contains(text))
                item.Visible = true;
            else
                item.Visible = false;
        }
        UpdateLayout();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the right-docked scroll bar and the search panel, which is hidden at first and holds
    /// the icon, text box and close button. Double buffering reduces flicker from the frequent full
    /// invalidations.
    /// </summary>
    private void InitializeComponent()
    {
        scrollBar = new ScrollBar();
        searchPanel = new Panel();
        closeButton = new Button();
        searchIcon = new PictureBox();
        searchTextBox = new TextBox();
        searchPanel.SuspendLayout();
        ((ISupportInitialize)searchIcon).BeginInit();
        SuspendLayout();
        // scrollBar
        scrollBar.Dock = DockStyle.Right;
        scrollBar.Location = new Point(262, 2);
        scrollBar.Name = "scrollBar";
        scrollBar.Size = new Size(17, 54);
        scrollBar.TabIndex = 0;
        scrollBar.Scroll += scrollBar_Scroll;
        scrollBar.ValueChanged += scrollBar_ValueChanged;
        // searchPanel
        searchPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        searchPanel.BackColor = Color.Black;
        searchPanel.Controls.Add(closeButton);
        searchPanel.Controls.Add(searchIcon);
        searchPanel.Controls.Add(searchTextBox);
        searchPanel.Location = new Point(0, 31);
        searchPanel.Name = "searchPanel";
        searchPanel.Size = new Size(168, 27);
        searchPanel.TabIndex = 4;
        searchPanel.Visible = false;
        // closeButton
        closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        closeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 0, 0);
        closeButton.FlatStyle = FlatStyle.Flat;
        closeButton.Image = Resources.CloseWhite;
        closeButton.Location = new Point(142, 1);
        closeButton.Name = "closeButton";
        closeButton.Size = new Size(23, 23);
        closeButton.TabIndex = 3;
        closeButton.UseVisualStyleBackColor = true;
        closeButton.Click += closeButton_Click;
        // searchIcon
        searchIcon.BackgroundImage = Resources.FindWhite;
        searchIcon.BackgroundImageLayout = ImageLayout.Center;
        searchIcon.Location = new Point(3, 3);
        searchIcon.Name = "searchIcon";
        searchIcon.Size = new Size(20, 20);
        searchIcon.TabIndex = 2;
        searchIcon.TabStop = false;
        // searchTextBox
        searchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        searchTextBox.Location = new Point(29, 3);
        searchTextBox.Name = "searchTextBox";
        searchTextBox.Size = new Size(107, 20);
        searchTextBox.TabIndex = 1;
        searchTextBox.TextChanged += searchTextBox_TextChanged;
        // MultiChoiceListBox
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(searchPanel);
        Controls.Add(scrollBar);
        DoubleBuffered = true;
        Name = "MultiChoiceListBox";
        Padding = new Padding(2);
        Size = new Size(281, 58);
        searchPanel.ResumeLayout(false);
        searchPanel.PerformLayout();
        ((ISupportInitialize)searchIcon).EndInit();
        ResumeLayout(false);
    }
}
