namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// A header entry that hosts a control (a search box, say) in the ribbon's header strip; the
/// control is placed over the entry's bounds.
/// </summary>
public class RibbonHeaderControl(string headerText, Control control) : RibbonHeaderItem(headerText)
{
    /// <summary>A header entry without a caption that hosts the control at the given width.</summary>
    public RibbonHeaderControl(Control control, int width) : this("", control)
    {
        control.Width = width;
    }

    public Control Control { get; } = control;

    public override void DrawHeader(PaintEventArgs e)
    {
        if (Owner != null && Control.Parent != Owner)
            Control.Parent = Owner;
        Control.Bounds = HeaderBounds;
        Control.Visible = Visible;
    }

    public override void CalculateLayout(Graphics g, int x)
    {
        HeaderBounds = new Rectangle(x, 0, Control.Width, Owner?.Height ?? Control.Height);
    }

    public override void Use()
    {
        base.Use();
        Control.Focus();
    }
}
