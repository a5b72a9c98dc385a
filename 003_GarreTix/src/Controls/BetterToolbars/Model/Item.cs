/*
 * Models one toolbar or menu entry as a tree node: an item holds its caption, state, icon, layout
 * rectangles and an ordered list of children whose Parent points back to it. Caption and
 * availability changes are reported to the nearest owner control, found by walking up the Parent
 * chain. A linked copy mirrors another item: Caption and Checked read through the link, clicks and
 * opening notifications are forwarded to it, and CopyFrom rebuilds the subtree as linked copies.
 * Draw only raises Paint for handlers to render.
 */
using GarreTix.Controls.BetterToolbars.Menu;
using ElleRen.Svg;

namespace GarreTix.Controls.BetterToolbars.Model;

// ReSharper disable once ClassTooSmall
public class Item : IDisposable
{
    private string? caption;
    private string? toolTipText;

    private Rectangle bounds;
    private Rectangle textBounds;
    private Rectangle shortcutKeysBounds;
    private Rectangle iconBounds;
    private AnyImage? icon;
    private Rectangle arrowBounds;

    public IMenuControl? OwnerControl { get; set; }

    public Item? Parent { get; set; }

    public string Name { get; set; } = null!;

    public string? LocalizationKey { get; set; }

    public string Caption
    {
        // Resolution order is the linked item's caption, then this item's own caption, then
        // LocalizationKey, so an item built from just a name shows that name until a caption is
        // set.
        get => LinkedItem != null ? LinkedItem.Caption : caption ?? LocalizationKey!;
        set
        {
            // Only a real change notifies the owner, so assigning null while the field is still
            // null raises no layout notice.
            if (caption != value)
            {
                caption = value;
                GetOwnerControl()?.NotifyItemLayoutChange(this);
            }
        }
    }

    /// <summary>
    /// Uses the first OwnerControl found on this item or its ancestors, and is null when no item in
    /// the chain has one.
    /// </summary>
    private IMenuControl? GetOwnerControl() => OwnerControl ?? Parent?.GetOwnerControl();

    /// <summary>
    /// True only when a caption was set on this item itself; a caption read through LinkedItem or
    /// taken from LocalizationKey does not count.
    /// </summary>
    public bool IsLocalized => caption != null;

    public object? Command { get; set; }

    public Keys ShortcutKeys { get; set; }

    public string? ToolTipTitle { get; set; }

    public string? ToolTipText
    {
        // With no tooltip text set and the text hidden, this falls back to the caption field, not
        // to LocalizationKey or a linked caption, so it can still be null.
        get => string.IsNullOrEmpty(toolTipText) && !ShowText ? caption : toolTipText;
        set => toolTipText = value;
    }

    public ItemType ItemType { get; set; }

    public Item? LinkedItem { get; set; }

    public object? Tag { get; set; }

    private bool? @checked = false;

    public bool? Checked
    {
        // Reads through the link but writes only the local field, so on a linked copy a write does
        // not change what this getter returns.
        get => LinkedItem != null ? LinkedItem.Checked : @checked;
        set => @checked = value;
    }

    /// <summary>
    /// Checks only the local field, ignores LinkedItem, and treats null as unchecked.
    /// </summary>
    public bool IsChecked => @checked == true;

    public bool CheckOnClick { get; set; }

    public bool Enabled { get; set; } = true;

    private bool available = true;

    public bool Available
    {
        get => available;
        set
        {
            // The owner is notified on every assignment, even when the value is unchanged.
            available = value;
            GetOwnerControl()?.NotifyItemLayoutChange(this);
        }
    }

    public int? Width { get; set; }

    public int? Height { get; set; }

    public Rectangle Bounds
    {
        get => bounds;
        set => bounds = value;
    }

    public Rectangle TextBounds
    {
        get => textBounds;
        set => textBounds = value;
    }

    public Rectangle ShortcutKeysBounds
    {
        get => shortcutKeysBounds;
        set => shortcutKeysBounds = value;
    }

    public bool ShowIcon { get; set; } = true;

    public bool ShowText { get; set; } = true;

    public Rectangle IconBounds
    {
        get => iconBounds;
        set => iconBounds = value;
    }

    public AnyImage? Icon
    {
        get => icon;
        set
        {
            // The previous icon is disposed only when this item owns it.
            if (icon != null && OwnedIcon)
            {
                icon.Dispose();
            }

            icon = value;
        }
    }

    public bool OwnedIcon { get; set; }

    public Font? Font { get; set; }

    public Color? ForeColor { get; set; }

    public bool HideEmptyGroup { get; set; } = true;

    private List<Item> items = [];

    /// <summary>
    /// A live read-only view: callers see later changes, but must use AddItem, InsertItem or
    /// RemoveItem to alter the list, since those keep Parent in step.
    /// </summary>
    public IReadOnlyList<Item> Items => items.AsReadOnly();

    /// <summary>
    /// A group is any item with children or a custom drop-down control; subclasses may override
    /// this.
    /// </summary>
    public virtual bool IsGroup => Items is { Count: > 0 } || DropDownControl != null;

    public Control? DropDownControl { get; set; }

    public Rectangle GroupBounds { get; set; }

    public event ItemEventHandler? Click;

    private void OnClick(ItemEventArgs e) => Click?.Invoke(this, e);

    public event ItemPaintEventHandler? Paint;

    private void OnPaint(ItemPaintEventArgs e) => Paint?.Invoke(this, e);

    public event ItemEventHandler? GroupOpened;

    private void OnGroupOpened(ItemEventArgs e) => GroupOpened?.Invoke(this, e);

    public event ItemEventHandler? GroupOpening;

    protected virtual void OnGroupOpening(ItemEventArgs e) => GroupOpening?.Invoke(this, e);

    public event ItemEventHandler? SubItemClick;

    protected virtual void OnSubItemClick(ItemEventArgs e) => SubItemClick?.Invoke(this, e);

    public Rectangle ArrowBounds
    {
        get => arrowBounds;
        set => arrowBounds = value;
    }

    public Item()
    {
    }

    public Item(string name)
    {
        Name = name;
        // Runs through the setter while caption is still null, so nothing is notified and Caption
        // falls back to LocalizationKey, which is the name.
        Caption = null!;
        LocalizationKey = name;
    }

    public Item(string name, ItemEventHandler handler) : this(name)
    {
        Click += handler;
    }

    public Item(string name, object? command) : this(name)
    {
        Command = command;
    }

    public Item(string name, string localizationKey)
    {
        Name = name;
        LocalizationKey = localizationKey;
        Caption = null!;
    }

    public Item(string name, string localizationKey, string caption)
    {
        Name = name;
        LocalizationKey = localizationKey;
        // Set after LocalizationKey; a new item has no owner control, so no notification is sent.
        Caption = caption;
    }

    public Item(string name, IEnumerable<Item> items) : this(name)
    {
        // The sequence is enumerated twice: once here to set Parent, then again to copy it into
        // the list.
        foreach (Item item in items)
        {
            item.Parent = this;
        }

        this.items = new(items);
    }

    public Item(Item other)
    {
        // Children are rebuilt recursively through this constructor, so each becomes a plain Item
        // whatever its original type.
        items.AddRange(other.items.Select(x => new Item(x)));
        Parent = other.Parent;
        available = other.available;
        bounds = other.bounds;
        caption = other.caption;
        @checked = other.@checked;
        CheckOnClick = other.CheckOnClick;
        Command = other.Command;
        DropDownControl = other.DropDownControl;
        Enabled = other.Enabled;
        Font = other.Font;
        ForeColor = other.ForeColor;
        GroupBounds = other.GroupBounds;
        Height = other.Height;
        HideEmptyGroup = other.HideEmptyGroup;
        // Runs while this item has no icon yet, so the setter disposes nothing here.
        Icon = other.Icon;
        IconBounds = other.IconBounds;
        ItemType = other.ItemType;
        LinkedItem = other.LinkedItem;
        LocalizationKey = other.LocalizationKey;
        Name = other.Name;
        OwnedIcon = other.OwnedIcon;
        ShortcutKeys = other.ShortcutKeys;
        ShortcutKeysBounds = other.ShortcutKeysBounds;
        ShowIcon = other.ShowIcon;
        ShowText = other.ShowText;
        Tag = other.Tag;
        ToolTipTitle = other.ToolTipTitle;
        Width = other.Width;
    }

    public virtual void PerformClick(IMenuControl menuControl)
    {
        if (CheckOnClick)
        {
            // Null counts as false, so an unset state becomes checked; on a linked copy the value
            // read comes from LinkedItem.
            Checked = !Checked.GetValueOrDefault();
        }

        // A linked item that has its own owner control is reported to that control; otherwise it
        // runs its own PerformClick, which may forward further along its link.
        if (LinkedItem != null && LinkedItem.OwnerControl != null)
        {
            LinkedItem.OwnerControl.ItemClicked(LinkedItem);
        }
        else
        {
            LinkedItem?.PerformClick(menuControl);
        }

        OnClick(new(menuControl, this));
        // The item's Click fires before the parent's SubItemClick, and both carry the calling
        // control.
        Parent?.OnSubItemClick(new(menuControl, this));
    }

    public virtual void Offset(int x, int y)
    {
        // GroupBounds is not shifted.
        bounds.Offset(x, y);
        iconBounds.Offset(x, y);
        shortcutKeysBounds.Offset(x, y);
        textBounds.Offset(x, y);
        arrowBounds.Offset(x, y);
    }

    public virtual Item CreateLinkedCopy()
    {
        // The copy refers back to this item; each subclass overrides this to create its own type
        // before calling CopyFrom.
        var newItem = new Item { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }

    protected virtual void CopyFrom(Item item)
    {
        // OwnerControl is copied first, so the Available assignment below notifies that control.
        OwnerControl = item.OwnerControl;
        Width = item.Width;
        caption = item.caption;
        LocalizationKey = item.LocalizationKey;
        Font = item.Font;
        ForeColor = item.ForeColor;
        Height = item.Height;
        // The copy shares the same icon instance, and OwnedIcon is not copied, so the copy does
        // not dispose that icon unless OwnedIcon is set on it later.
        Icon = item.Icon;
        Available = item.Available;
        // Reads through the source's own link, so a copy of a linked copy takes the value at the
        // end of that chain.
        Checked = item.Checked;
        Enabled = item.Enabled;
        Name = item.Name;
        ShortcutKeys = item.ShortcutKeys;
        ShowIcon = item.ShowIcon;
        ShowText = item.ShowText;
        Tag = item.Tag;
        // Goes through the getter, so the source's caption fallback can end up stored as explicit
        // tooltip text.
        ToolTipText = item.ToolTipText;
        ToolTipTitle = item.ToolTipTitle;
        CheckOnClick = item.CheckOnClick;
        ItemType = item.ItemType;
        bounds = item.bounds;
        textBounds = item.textBounds;
        arrowBounds = item.arrowBounds;
        iconBounds = item.iconBounds;
        shortcutKeysBounds = item.shortcutKeysBounds;
        if (item.items != null)
        {
            // Children become linked copies of the source's children, recursively; they are stored
            // directly, so their Parent is not set to this item.
            items = item.items.Select(x => x.CreateLinkedCopy()).ToList();
        }
    }

    public bool Contains(Item item)
    {
        if (item == null)
        {
            return false;
        }

        // Checks direct children only, matching the item itself or a link in either direction
        // between the item and a child.
        return Items.Any(x => x == item || item.LinkedItem == x || x.LinkedItem == item);
    }

    public void StartOpening(IMenuControl menuControl)
    {
        // The linked item is notified first, then this item's handlers.
        LinkedItem?.StartOpening(menuControl);
        OnGroupOpening(new(menuControl, this));
    }

    public void FinishOpening(IMenuControl menuControl)
    {
        LinkedItem?.FinishOpening(menuControl);
        OnGroupOpened(new(menuControl, this));
    }

    public Item AddItem(string name) => AddItem(new Item(name));

    public Item AddItem(string name, Image icon) => AddItem(new Item(name) { Icon = new(icon) });

    public Item AddItem(string name, ItemEventHandler? eventHandler) => AddItem(new Item(name, eventHandler));

    public Item AddItem(string name, AnyImage icon, ItemEventHandler? eventHandler) => AddItem(new Item(name, eventHandler) { Icon = icon });

    public Item AddCheckItem(string name, AnyImage icon, ItemEventHandler? eventHandler, bool isChecked = false) => AddItem(new Item(name, eventHandler) { Icon = icon, CheckOnClick = true, Checked = isChecked });

    public Item AddItem(string name, AnyImage icon) => AddItem(new Item(name) { Icon = icon });

    public Item AddItem(Item item)
    {
        // Parent is set even when the item is already present, and an item already in the list is
        // not added twice.
        item.Parent = this;
        if (items.Contains(item))
        {
            return item;
        }

        items.Add(item);
        return item;
    }

    public SeparatorItem AddSeparator()
    {
        var newItem = new SeparatorItem();
        AddItem(newItem);
        return newItem;
    }

    public void AddItems(IEnumerable<Item> items)
    {
        foreach (Item item in items)
        {
            AddItem(item);
        }
    }

    public void InsertItem(int index, Item item)
    {
        item.Parent = this;
        // Unlike AddItem this does no duplicate check, and index must lie between 0 and Count or
        // List.Insert throws.
        items.Insert(index, item);
    }

    public int IndexOf(Item item) => items.IndexOf(item);

    public void RemoveItem(Item item)
    {
        // Parent is cleared even when the item was not in this list.
        item.Parent = null;
        items.Remove(item);
    }

    public void ClearItems()
    {
        foreach (Item item in items)
        {
            item.Parent = null;
        }

        items.Clear();
    }

    public IEnumerable<Item> EnumerateAllSubItems()
    {
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        if (items == null)
        {
            yield break;
        }

        // Walks depth-first with each parent before its children: for children B (which holds C)
        // and D, the order is B, C, D.
        foreach (Item item in items)
        {
            yield return item;
            foreach (var subItem in item.EnumerateAllSubItems())
            {
                yield return subItem;
            }
        }
    }

    public virtual bool Visible
    {
        get
        {
            // If this item is an available group that hides when empty and
            // doesn't have a user created drop down, check to see if there's anything
            // to show
            if (IsGroup && HideEmptyGroup && Available && DropDownControl == null)
            {
                foreach (Item item in items)
                {
                    // If the item is available and isn't a separator, show the group
                    if (item.Available && item is not SeparatorItem)
                    {
                        return true;
                    }
                }

                // Didn't find anything to show so don't
                return false;
            }

            return Available;
        }
    }

    public override string ToString() => Name;

    public void ClearItemsAfter(Item clearAfterItem)
    {
        bool found = false;
        // Iterates over a snapshot because RemoveItem changes the list. For [a, b, c, d] and b,
        // items c and d are removed; if the item is absent, nothing is removed.
        foreach (Item item in new List<Item>(items))
        {
            if (item == clearAfterItem)
            {
                found = true;
            }
            else
            {
                if (found)
                {
                    RemoveItem(item);
                }
            }
        }
    }

    public Item? GetItemByMnemonic(char mnemonic)
    {
        foreach (var item in Items)
        {
            // Only the first '&' counts. For "&File" the index is 0, so 'f' or 'F' matches, while
            // a trailing '&' is skipped by the length check.
            if (!string.IsNullOrWhiteSpace(item.Caption) && item.Caption.IndexOf('&') is var index and not -1)
            {
                if (index < item.Caption.Length - 1 && char.ToUpper(item.Caption[index + 1]) == char.ToUpper(mnemonic))
                {
                    return item;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only raises Paint; the actual drawing is left to its handlers.
    /// </summary>
    public virtual void Draw(IMenuControl menuControl, Graphics g) => OnPaint(new(menuControl, this, g));

    public virtual void Dispose()
    {
        // Only an owned icon is disposed; child items are not disposed here.
        if (OwnedIcon)
        {
            icon?.Dispose();
            icon = null;
        }
    }
}
