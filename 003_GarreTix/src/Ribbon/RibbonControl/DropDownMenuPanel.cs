/*
 * Copies its items when it is built. DoLayout switches buttons to menu-item display, measures each
 * item with a paint context from the owning button's RibbonBar, stacks them, and then widens all
 * of them to the widest. Button must be set before painting, or OnPaint draws nothing. The hovered
 * item is passed to each draw through the paint context. A mouse up on an enabled, non-separator
 * item closes the menu, runs the item, and informs the button and the ribbon.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The menu of a drop-down button: its items drawn one under the other as menu items. A click
/// runs the item, tells the button and the ribbon, and closes the menu.
/// </summary>
public class DropDownMenuPanel : Control, IDropDownPanel
{
    private readonly List<RibbonItem> items;
    private RibbonItem hoverItem;

    public DropDownMenuPanel(IEnumerable<RibbonItem> items)
    {
        // ToList takes a copy, so later changes to the source sequence do not reach the menu.
        this.items = items.ToList();
        DoubleBuffered = true;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonDropDownButton Button { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EnhancedDropDownControl Owner { get; set; }

    public int ItemHeight { get; set; } = 20;

    public Size? DropDownPreferredSize => null;

    /// <summary>
    /// Stays null until Button is set.
    /// </summary>
    private RibbonBar RibbonBar => Button?.RibbonBar;

    /// <summary>
    /// A new context is built on each call, so it always carries the current hover item.
    /// </summary>
    private PaintContext CreateContext() => new(RibbonBar) { IsDropDown = true, HoverItem = hoverItem };

    /// <summary>Places the items under each other, as wide as the widest, and sizes the panel to them.</summary>
    public void DoLayout()
    {
        using var g = CreateGraphics();
        // Items start 2 pixels from the top, and the menu is never narrower than 120.
        int y = 2, width = 120;
        foreach (var item in items)
        {
            if (item is RibbonButton button)
                button.CurrentDisplayType = ButtonDisplayType.MenuItem;
            item.Location = new Point(2, y);
            item.CalculateLayout(g, CreateContext());
            width = Math.Max(width, item.Bounds.Width);
            // Separators keep their own height; other rows are at least ItemHeight, so a button
            // that measures 16 takes 20.
            y += item is RibbonSeparator ? item.Bounds.Height : Math.Max(ItemHeight, item.Bounds.Height);
        }
        // A second pass is needed because the widest item is known only after all of them are
        // measured.
        foreach (var item in items)
            item.Bounds = new Rectangle(item.Bounds.X, item.Bounds.Y, width, item.Bounds.Height);
        // Adds 2 pixels of margin on each side and at the bottom.
        Size = new Size(width + 4, y + 2);
    }

    /// <summary>
    /// Left empty: the menu marks no current item.
    /// </summary>
    public void SelectResult(object result)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (RibbonBar == null)
            return;
        RibbonBar.Renderer.DrawBodyBackground(e.Graphics, ClientRectangle, true);
        var context = CreateContext();
        foreach (var item in items)
            item.Draw(e, context);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var item = items.FirstOrDefault(i => i.Enabled && i.Bounds.Contains(e.Location));
        if (item != hoverItem)
        {
            hoverItem = item;
            Invalidate();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        var item = items.FirstOrDefault(i => i.Enabled && i.Bounds.Contains(e.Location));
        // A click on empty space, a disabled item or a separator does nothing and leaves the menu
        // open.
        if (item == null || item is RibbonSeparator)
            return;
        // Order: the menu closes, the item runs its click, the button is told which item was
        // chosen, then the ribbon raises its menu-item event.
        Owner?.Close(ToolStripDropDownCloseReason.ItemClicked);
        item.PerformClick();
        Button?.ClickItem(item);
        RibbonBar?.OnRibbonMenuItemClick(new MenuItemEventArgs(item));
    }
}
