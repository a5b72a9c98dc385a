/*
 * Draws a line centred in its bounds, horizontal in a drop-down and vertical elsewhere. Layout
 * sizes it to match: 5 px high in a drop-down, and otherwise 3 px wide and as tall as the group's
 * inner area. CanBeActivated and an empty MouseUp keep it from acting on clicks.
 */
namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// A vertical line between the columns of a group (or a horizontal one in a drop-down menu); it
/// takes no clicks.
/// </summary>
public class RibbonSeparator : RibbonItem
{
    public RibbonSeparator()
    {
        Size = new Size(3, 60);
    }

    public RibbonSeparator(RibbonSeparator separator) : base(separator)
    {
    }

    public override bool CanBeActivated => false;

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        // Without a ribbon the line uses the system dark control colour.
        using var pen = new Pen(RibbonBar?.Style.GroupBorderColor ?? SystemColors.ControlDark);
        if (context.IsDropDown)
            e.Graphics.DrawLine(pen, Bounds.Left + 2, Bounds.Top + Bounds.Height / 2, Bounds.Right - 2, Bounds.Top + Bounds.Height / 2);
        else
            e.Graphics.DrawLine(pen, Bounds.Left + Bounds.Width / 2, Bounds.Top + 2, Bounds.Left + Bounds.Width / 2, Bounds.Bottom - 2);
    }

    public override void CalculateLayout(Graphics g, PaintContext context)
    {
        // Without a parent group the height stays as it is, 60 after construction.
        Size = context.IsDropDown ? new Size(Size.Width, 5) : new Size(3, ParentGroup?.InnerBounds.Height ?? Size.Height);
    }

    public override void MouseUp(MouseEventArgs e)
    {
    }

    public override RibbonItem Clone() => new RibbonSeparator(this);
}
