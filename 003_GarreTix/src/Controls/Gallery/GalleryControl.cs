/*
 * Lays out and paints a left-to-right row of gallery items, and turns mouse input into hover,
 * press and click states. UpdateLayout places each visible item; it runs after every AddItem and
 * every resize. OnPaint then draws each visible item with flags for hovered, selected and pressed.
 * The mouse handlers keep hoverItem and pressedItem up to date, and OnPaint reads them. A release
 * completes a click only over the same item that was pressed.
 */
using System.Collections.Generic;

namespace GarreTix.Controls.Gallery;

/// <summary>
/// A row of gallery items (an icon over a caption each), laid out from the left. The hovered item
/// is highlighted and a click selects the item and reports ItemClicked.
/// </summary>
public class GalleryControl : Control
{
    private GalleryItem hoverItem;
    private GalleryItem pressedItem;

    public event EventHandler<GalleryItemEventArgs> ItemClicked;

    public GalleryControl()
    {
        DoubleBuffered = true;
    }

    public List<GalleryItem> Items { get; } = new();
    public GalleryItem SelectedItem { get; set; }
    public int ItemWidth { get; set; } = 64;
    public int ItemPadding { get; set; } = 4;
    public int ItemOffset { get; set; } = 2;
    public int IconSize { get; set; } = 32;
    public StringFormat CaptionStringFormat { get; set; } = new() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter };

    public GalleryItem AddItem(GalleryItem item)
    {
        Items.Add(item);
        UpdateLayout();
        return item;
    }

    public void UpdateLayout()
    {
        // The Graphics object is only used while CalculateLayout runs, and the using declaration
        // disposes it when the method ends.
        using var g = CreateGraphics();
        int x = 0;
        // This checks all items, hidden ones included, so a hidden item with an image still makes
        // every visible item reserve icon space.
        bool reserveImageSpace = Items.Any(i => i.Image != null);
        foreach (var item in Items.Where(i => i.Visible))
            x += item.CalculateLayout(g, x, 0, reserveImageSpace);
        Invalidate();
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        UpdateLayout();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        foreach (var item in Items.Where(i => i.Visible))
            item.Draw(e.Graphics, item == hoverItem, item == SelectedItem, item == pressedItem);
    }

    /// <summary>
    /// Hidden items are skipped, and where bounds overlap the earliest item in the list wins.
    /// </summary>
    private GalleryItem GetItemAt(Point point) => Items.FirstOrDefault(i => i.Visible && i.Bounds.Contains(point));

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
        pressedItem = GetItemAt(e.Location);
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        var item = GetItemAt(e.Location);
        // A press on one item and a release on another is not a click; disabled items and
        // separators never click.
        bool clicked = item != null && item == pressedItem && item.Enabled && item is not GallerySeparator;
        pressedItem = null;
        if (clicked)
        {
            // The selection changes before PerformClick and ItemClicked run, so their handlers
            // already see the new SelectedItem.
            SelectedItem = item;
            item.PerformClick();
            ItemClicked?.Invoke(this, new GalleryItemEventArgs(item));
        }
        Invalidate();
    }
}
