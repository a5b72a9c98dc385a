/*
 * Keeps an ordered list of page-menu items and stacks them top-down on each paint, each item's
 * CalculateLayout returning the height it used. Mouse moves track HoverItem. A mouse-up on an
 * enabled item that is not a separator either opens the item's content in the owning RibbonPage or
 * raises ItemClicked with the item. Hit tests use the bounds from the last paint, so an item added
 * since then can't be clicked until the menu repaints.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The menu of a ribbon page: a column of items. An item with content opens it as a sub-page; an
/// item with a command reports the click through ItemClicked.
/// </summary>
public class RibbonPageMenu : Control
{
    public event EventHandler<RibbonPageMenuItem> ItemClicked;

    public RibbonPageMenu()
    {
        DoubleBuffered = true;
        MenuItems = new List<RibbonPageMenuItem>();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonPage Owner { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<RibbonPageMenuItem> MenuItems { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonPageMenuItem HoverItem { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonPageMenuItem SelectedItem { get; set; }

    public int ItemOffset { get; set; } = 5;

    /// <summary>
    /// Top margin where the first item starts.
    /// </summary>
    public int ItemPadding { get; set; } = 10;

    /// <summary>1 for a menu inside a sub-page, 0 for the page's own menu.</summary>
    public int MenuLevel { get; set; }

    /// <summary>Adds an item; content opens as a sub-page, a command is kept in the item's Tag.</summary>
    public RibbonPageMenuItem Add(string name, string localizationName, Image image, BaseMenuPageContent content, object command = null, Color? backgroundColor = null)
    {
        var item = new RibbonPageMenuItem(this, name, localizationName)
        {
            Image = image,
            Content = content,
            Tag = command,
            BackgroundColor = backgroundColor ?? Color.Transparent,
        };
        MenuItems.Add(item);
        Invalidate();
        return item;
    }

    public RibbonPageMenuItem AddSeparator()
    {
        var separator = new RibbonPageMenuSeparator(this) { BackgroundColor = Color.Transparent };
        MenuItems.Add(separator);
        Invalidate();
        return separator;
    }

    public void OpenSubPage(RibbonPageMenuItem item)
    {
        SelectedItem = item;
        // Without an owning page only the selection and the highlight change.
        Owner?.ShowContent(item.Content);
        Invalidate();
    }

    public void ApplyTheme()
    {
        BackColor = ApplicationRenderer.BasicStyle.WindowBackgroundColor;
        ForeColor = ApplicationRenderer.BasicStyle.WindowForeColor;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int y = ItemPadding;
        // If any item has an image, every item reserves the image column, so the texts line up.
        bool reserveImageSpace = MenuItems.Any(i => i.Image != null);
        foreach (var item in MenuItems)
        {
            // With ItemPadding 10 and items that return 30 and 1, the second item starts at 40 and
            // the third at 41.
            y += item.CalculateLayout(e.Graphics, y, reserveImageSpace);
            // Layout runs even without a ribbon, so the bounds used for hit testing are set; only
            // drawing needs Owner.Owner.
            if (Owner?.Owner != null)
                item.Draw(e.Graphics, item == HoverItem, item == SelectedItem);
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var item = GetItemAt(e.Location);
        if (item != HoverItem)
        {
            HoverItem = item;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        HoverItem = null;
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        var item = GetItemAt(e.Location);
        // Empty space, disabled items and separators are ignored.
        if (item == null || !item.Enabled || item is RibbonPageMenuSeparator)
            return;
        // An item with content opens it as a sub-page; otherwise the listeners handle the item,
        // which can carry a command in its Tag.
        if (item.Content != null)
            OpenSubPage(item);
        else
            ItemClicked?.Invoke(this, item);
    }

    /// <summary>
    /// Returns the first item in list order whose last-laid-out bounds contain the point, or null.
    /// </summary>
    private RibbonPageMenuItem GetItemAt(Point point) => MenuItems.FirstOrDefault(i => i.Bounds.Contains(point));
}
