using GarreTix.Localization;
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.EnhancedList;

/// <summary>
/// An owner-drawn list of <see cref="EnhancedListItem"/>s, in rows (or in a grid of cells), under
/// the header of their group. It keeps a selection (one item, or several by SelectionMode), check
/// boxes, and lets the selected items be moved up and down.
/// </summary>
public class EnhancedListBox : UserControl, IEnhancedListBox
{
#if MONO
    int IEnhancedListBox.DeviceDpi => this.DeviceDpi;
#endif
    public event EventHandler ItemSelected;
    public event EventHandler ItemChecked;
    public event ItemsMovedEventHandler ItemsMoved;

    private readonly List<EnhancedListItem> items = new();
    private readonly List<EnhancedListItem> selectedItems = new();
    private EnhancedListItem hoverItem;
    private int scrollY;
    private int updateCount;
    private float zoom = 1f;

    private readonly bool takesFocus = true;

    public EnhancedListBox()
    {
        DoubleBuffered = true;
        BackColor = ApplicationRenderer.BasicStyle.ListBackgroundColor;
    }

    /// <summary>A list that does not take the focus when clicked, as in a drop-down.</summary>
    public EnhancedListBox(bool takesFocus) : this()
    {
        this.takesFocus = takesFocus;
        SetStyle(ControlStyles.Selectable, takesFocus);
    }

    #region Settings
    public bool ShowCheckBoxes { get; set; }
    public bool CheckOnClick { get; set; }
    public bool AllowItemMoving { get; set; }
    public bool AutoHideScrollbar { get; set; } = true;
    public bool CustomItemDrawing { get; set; } = true;
    public bool ShowEmptyGroups { get; set; }
    public bool LineBackgroundAlternating { get; set; }
    public bool UseDifferentStyleForUnfocusedSelection { get; set; } = true;
    public bool UseDefaultTheme { get; set; } = true;
    public bool RenderActiveSelection => !UseDifferentStyleForUnfocusedSelection || ContainsFocus;
    public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;
    public EnhancedListViewMode ViewMode { get; set; } = EnhancedListViewMode.List;
    public Type ListBoxType { get; set; }
    public string? DisplayMember { get; set; }
    public string? ValueMember { get; set; }
    public int BasicItemHeight { get; set; } = 20;
    public int BasicGroupHeaderHeight { get; set; } = 18;
    public int BasicGridItemWidth { get; set; } = 100;
    public int BasicGridSpacing { get; set; } = 4;
    public int BasicIconPadding { get; set; } = 4;
    public Padding ItemPadding { get; set; } = new Padding(2);
    public Font GroupFont { get; set; } = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
    public Font ScaledGroupFont => zoom == 1f ? GroupFont : new Font(GroupFont.FontFamily, GroupFont.Size * zoom, GroupFont.Style);
    public int ItemHeight { get => (int)(BasicItemHeight * zoom); set => BasicItemHeight = (int)(value / zoom); }
    /// <summary>When set, each item added is localized with it.</summary>
    public SpecializedLocalizer Localizer { get; set; }
    public EnhancedListItem HoverListItem => hoverItem;
    public int IconPadding => (int)(BasicIconPadding * zoom);
    public bool IsActive => ContainsFocus;
    #endregion

    #region Items
    [Browsable(false)]
    public List<EnhancedListItem> Items => items;

    public EnhancedListItem AddItem(EnhancedListItem item, bool select = false)
    {
        InsertItem(items.Count, item);
        if (select)
            SelectedListItem = item;
        return item;
    }

    public EnhancedListItem AddValue(object value) => AddItem(new EnhancedListItem(value?.ToString() ?? "", false, value));

    public void AddRange(IEnumerable<EnhancedListItem> newItems)
    {
        BeginUpdate();
        foreach (var item in newItems)
            AddItem(item);
        EndUpdate();
    }

    public void InsertItem(int index, EnhancedListItem item)
    {
        item.Owner = this;
        if (Localizer != null)
            item.Localize(Localizer);
        items.Insert(Math.Max(0, Math.Min(index, items.Count)), item);
        UpdateContent();
    }

    public void RemoveItem(EnhancedListItem item, bool selectNext)
    {
        int index = items.IndexOf(item);
        if (index < 0)
            return;
        RemoveAt(index);
        if (selectNext && items.Count > 0)
            SelectedIndex = Math.Min(index, items.Count - 1);
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= items.Count)
            return;
        var item = items[index];
        items.RemoveAt(index);
        if (selectedItems.Remove(item))
            ItemSelected?.Invoke(this, EventArgs.Empty);
        UpdateContent();
    }

    /// <summary>Removes the selected items and selects the item that took the first one's place.</summary>
    public void RemoveSelected()
    {
        if (selectedItems.Count == 0)
            return;
        int index = items.IndexOf(selectedItems[0]);
        foreach (var item in selectedItems.ToList())
            items.Remove(item);
        selectedItems.Clear();
        UpdateContent();
        if (items.Count > 0)
            SelectedIndex = Math.Min(index, items.Count - 1);
        else
            ItemSelected?.Invoke(this, EventArgs.Empty);
    }

    public void Clear()
    {
        items.Clear();
        selectedItems.Clear();
        scrollY = 0;
        UpdateContent();
    }

    public void ClearItems() => Clear();

    public IEnumerable<EnhancedListItem> GetCheckedItems() => items.Where(i => i.IsChecked);

    public void CheckAllVisible() => SetChecks(i => true);

    public void UncheckAllVisible() => SetChecks(i => false);

    public void InvertVisibleChecks() => SetChecks(i => !i.IsChecked);

    private void SetChecks(Func<EnhancedListItem, bool> value)
    {
        foreach (var item in items.Where(i => i.Visible))
            item.IsChecked = value(item);
        Invalidate();
        ItemChecked?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    #region Selection
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex
    {
        get => selectedItems.Count == 0 ? -1 : items.IndexOf(selectedItems[0]);
        set => SelectedListItem = value >= 0 && value < items.Count ? items[value] : null;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EnhancedListItem SelectedListItem
    {
        get => selectedItems.FirstOrDefault();
        set
        {
            if (selectedItems.Count == (value == null ? 0 : 1) && (value == null || selectedItems[0] == value))
                return;
            selectedItems.Clear();
            if (value != null)
                selectedItems.Add(value);
            NavigateToSelected();
            Invalidate();
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }
    }

    [Browsable(false)]
    public object SelectedItem
    {
        get => SelectedListItem;
        set => SelectedListItem = value as EnhancedListItem ?? items.FirstOrDefault(i => value != null && Equals(i.Tag, value));
    }

    [Browsable(false)]
    public IReadOnlyList<EnhancedListItem> SelectedItems => selectedItems;

    /// <summary>The selected item's tag, or its ValueMember property; setting it selects the item holding the value.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SelectedValue
    {
        get => SelectedListItem == null ? null : ValueOf(SelectedListItem);
        set => SelectedListItem = value == null ? null : items.FirstOrDefault(i => Equals(ValueOf(i), value));
    }

    private object ValueOf(EnhancedListItem item) =>
        ValueMember == null || item.Tag == null ? item.Tag : item.Tag.GetType().GetProperty(ValueMember)?.GetValue(item.Tag);

    public void SelectFirst() => SelectedIndex = items.Count > 0 ? 0 : -1;

    public void SelectLast() => SelectedIndex = items.Count - 1;

    public void SelectNext() => SelectedIndex = Math.Min(items.Count - 1, SelectedIndex + 1);

    public void SelectPrevious() => SelectedIndex = Math.Max(0, SelectedIndex - 1);

    public void SelectNextPage() => SelectedIndex = Math.Min(items.Count - 1, SelectedIndex + Math.Max(1, ClientSize.Height / Math.Max(1, ItemHeight)));

    public void SelectPreviousPage() => SelectedIndex = Math.Max(0, SelectedIndex - Math.Max(1, ClientSize.Height / Math.Max(1, ItemHeight)));

    /// <summary>Moves the selected items one place up, keeping their order and the selection.</summary>
    public void MoveUpSelected() => MoveSelected(-1);

    public void MoveDownSelected() => MoveSelected(1);

    /// <summary>Puts the checked items before the others, each group keeping its order.</summary>
    public void MoveCheckedItemsUp()
    {
        var ordered = items.Where(i => i.IsChecked).Concat(items.Where(i => !i.IsChecked)).ToList();
        items.Clear();
        items.AddRange(ordered);
        UpdateContent();
    }

    private void MoveSelected(int step)
    {
        var moved = items.Where(selectedItems.Contains).ToList();
        if (moved.Count == 0)
            return;
        int first = items.IndexOf(moved[0]), last = items.IndexOf(moved[moved.Count - 1]);
        if (step < 0 && first == 0 || step > 0 && last == items.Count - 1)
            return;
        foreach (var item in step < 0 ? moved : Enumerable.Reverse(moved))
        {
            int index = items.IndexOf(item);
            items.RemoveAt(index);
            items.Insert(index + step, item);
        }
        UpdateContent();
        ItemsMoved?.Invoke(this, new ItemsMoveEventArgs(moved));
    }
    #endregion

    #region Layout and scrolling
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ScrollY
    {
        get => scrollY;
        set
        {
            scrollY = Math.Max(0, Math.Min(value, Math.Max(0, ContentHeight - ClientSize.Height)));
            Invalidate();
        }
    }

    private int ContentHeight { get; set; }

    public void ZoomAll(float scaleFactor)
    {
        zoom = scaleFactor;
        UpdateContent();
    }

    public void BeginUpdate() => updateCount++;

    public void EndUpdate()
    {
        updateCount = Math.Max(0, updateCount - 1);
        UpdateContent();
    }

    /// <summary>Lays the items out: group headers first, then each group's rows (or grid cells).</summary>
    public void UpdateContent()
    {
        if (updateCount > 0)
            return;
        int y = 0;
        int width = ClientSize.Width;
        int cellWidth = (int)(BasicGridItemWidth * zoom), spacing = (int)(BasicGridSpacing * zoom);
        foreach (var group in items.Where(i => i.Visible).GroupBy(i => i.ParentGroup))
        {
            if (group.Key != null)
            {
                group.Key.Owner = this;
                group.Key.HeaderBounds = new Rectangle(0, y, width, (int)(BasicGroupHeaderHeight * zoom));
                y += group.Key.HeaderBounds.Height;
            }
            int x = 0;
            foreach (var item in group)
            {
                if (ViewMode == EnhancedListViewMode.Grid)
                {
                    if (x > 0 && x + cellWidth > width)
                    {
                        x = 0;
                        y += ItemHeight + spacing;
                    }
                    item.Bounds = new Rectangle(x, y, cellWidth, ItemHeight);
                    x += cellWidth + spacing;
                }
                else
                {
                    item.Bounds = new Rectangle(0, y, width, ItemHeight);
                    y += ItemHeight;
                }
                var content = Rectangle.FromLTRB(item.Bounds.Left + ItemPadding.Left, item.Bounds.Top + ItemPadding.Top, item.Bounds.Right - ItemPadding.Right, item.Bounds.Bottom - ItemPadding.Bottom);
                if (ShowCheckBoxes)
                    content = Rectangle.FromLTRB(content.Left + 22, content.Top, content.Right, content.Bottom);
                item.ContentBounds = content;
            }
            if (ViewMode == EnhancedListViewMode.Grid && x > 0)
                y += ItemHeight + spacing;
        }
        ContentHeight = y;
        ScrollY = scrollY;
        Invalidate();
    }

    /// <summary>Scrolls so that the selected item is in view.</summary>
    public void NavigateToSelected()
    {
        var item = SelectedListItem;
        if (item == null)
            return;
        if (item.Bounds.Top < scrollY)
            ScrollY = item.Bounds.Top;
        else if (item.Bounds.Bottom > scrollY + ClientSize.Height)
            ScrollY = item.Bounds.Bottom - ClientSize.Height;
    }

    public EnhancedListItem GetItemAt(Point point) =>
        items.FirstOrDefault(i => i.Visible && i.Bounds.Contains(point.X, point.Y + scrollY));

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        UpdateContent();
    }
    #endregion

    #region Painting and input
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        g.TranslateTransform(0, -scrollY);
        int row = 0;
        foreach (var item in items.Where(i => i.Visible))
        {
            if (item.Bounds.Bottom < scrollY || item.Bounds.Top > scrollY + ClientSize.Height)
            {
                row++;
                continue;
            }
            if (LineBackgroundAlternating && row % 2 == 1)
                item.DrawOddRow(g);
            item.Draw(g, item == hoverItem, selectedItems.Contains(item));
            if (ShowCheckBoxes)
                ControlPaint.DrawCheckBox(g, new Rectangle(item.Bounds.X + 4, item.Bounds.Y + (item.Bounds.Height - 14) / 2, 14, 14), item.IsChecked ? ButtonState.Checked : ButtonState.Normal);
            row++;
        }
        foreach (var group in items.Where(i => i.Visible && i.ParentGroup != null).Select(i => i.ParentGroup).Distinct())
            group.Draw(g, false, false);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var item = GetItemAt(e.Location);
        if (item != hoverItem)
        {
            hoverItem = item;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hoverItem = null;
        Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (takesFocus)
            Focus();
        var item = GetItemAt(e.Location);
        if (item == null)
            return;
        bool onCheckBox = ShowCheckBoxes && e.X < item.Bounds.X + 22;
        if (ShowCheckBoxes && (onCheckBox || CheckOnClick))
        {
            item.IsChecked = !item.IsChecked;
            ItemChecked?.Invoke(this, EventArgs.Empty);
        }
        if (SelectionMode == SelectionMode.None)
            return;
        if (SelectionMode != SelectionMode.Single && (ModifierKeys & Keys.Control) != 0)
        {
            if (!selectedItems.Remove(item))
                selectedItems.Add(item);
            Invalidate();
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }
        else if (SelectionMode != SelectionMode.Single && (ModifierKeys & Keys.Shift) != 0 && SelectedListItem != null)
        {
            int from = items.IndexOf(SelectedListItem), to = items.IndexOf(item);
            var anchor = SelectedListItem;
            selectedItems.Clear();
            selectedItems.Add(anchor);
            selectedItems.AddRange(items.Skip(Math.Min(from, to)).Take(Math.Abs(to - from) + 1).Where(i => i != anchor));
            Invalidate();
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            SelectedListItem = item;
        }
        Invalidate();
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        ScrollY -= Math.Sign(e.Delta) * ItemHeight * 3;
    }

    protected override bool IsInputKey(Keys keyData) => keyData is Keys.Up or Keys.Down or Keys.PageUp or Keys.PageDown || base.IsInputKey(keyData);

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        switch (e.KeyCode)
        {
            case Keys.Up when e.Alt && AllowItemMoving:
                MoveUpSelected();
                break;
            case Keys.Down when e.Alt && AllowItemMoving:
                MoveDownSelected();
                break;
            case Keys.Up:
                SelectPrevious();
                break;
            case Keys.Down:
                SelectNext();
                break;
            case Keys.PageUp:
                SelectPreviousPage();
                break;
            case Keys.PageDown:
                SelectNextPage();
                break;
            case Keys.Space when ShowCheckBoxes && SelectedListItem != null:
                SelectedListItem.IsChecked = !SelectedListItem.IsChecked;
                ItemChecked?.Invoke(this, EventArgs.Empty);
                Invalidate();
                break;
        }
    }
    #endregion
}
