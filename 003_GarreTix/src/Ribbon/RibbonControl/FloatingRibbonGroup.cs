/*
 * Builds a copy of the group, expanded and placed at the origin, and lays it out once at
 * construction using the ribbon's Graphics. The control then takes the size of the group's full
 * bounds. Mouse events go first to the group and then to the item under the pointer. The hovered
 * item is tracked here and handed to painting through the context.
 */
namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// Shows a collapsed group's items in full in a drop-down under the group. It draws a copy of the
/// group laid out from its own origin, so the ribbon's layout is left as it is.
/// </summary>
public class FloatingRibbonGroup : Control
{
    private RibbonItem hoverItem;

    public FloatingRibbonGroup(RibbonGroup group)
    {
        SourceGroup = group;
        Group = new RibbonGroup(group.Owner, group) { FloatingOwner = this, IsCollapsed = false };
        DoubleBuffered = true;
        var ribbonBar = group.RibbonBar;
        Group.Location = Point.Empty;
        // For example, a floating height of 100 at scale 1.5 gives 150; the cast drops any
        // fraction.
        Group.Height = (int)(ribbonBar.FloatingGroupHeight * ribbonBar.ScaleFactor);
        using (var g = ribbonBar.CreateGraphics())
            Group.CalculateLayout(g, CreateContext());
        Size = new Size(Group.FullBounds.Width, Group.FullBounds.Height);
    }

    public RibbonGroup SourceGroup { get; }

    public RibbonGroup Group { get; }

    private PaintContext CreateContext()
    {
        var context = Group.RibbonBar.CreatePaintContext(true);
        context.HoverItem = hoverItem;
        return context;
    }

    public Point AdjustedPointToScreen(Point point) => PointToScreen(point);

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Group.RibbonBar.Renderer.DrawBodyBackground(e.Graphics, ClientRectangle, true);
        Group.Draw(e, CreateContext());
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var item = Group.GetItemAt(e.Location);
        if (item != hoverItem)
        {
            // The old item gets MouseLeave before the switch, so it can drop its hover state.
            hoverItem?.MouseLeave();
            hoverItem = item;
            Invalidate();
        }
        // The group always receives the move, then the item under the pointer, if any.
        Group.MouseMove(e, true);
        item?.MouseMove(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        Group.MouseDown(e, true);
        Group.GetItemAt(e.Location)?.MouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        Group.MouseUp(e, true);
        Group.GetItemAt(e.Location)?.MouseUp(e);
        // The group is repainted after the release so the pressed look is cleared.
        Invalidate();
    }
}
