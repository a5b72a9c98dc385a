/*
 * A base element for controls that exist only as drawings on a host control, holding position,
 * scaling, visibility and a Click event. Each element keeps two copies of its bounds, one unscaled
 * and one zoomed to the processor's DPI. Every bounds setter except UnscaledSize rewrites the
 * other copy so the two stay in step. Bounds turns the relative position into host coordinates by
 * adding the parent's offset.
 */
using System;
using System.Drawing;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.DrawnControls;

/// <summary>
/// Represents a basic drawn control (used without a control, but the control's DrawHandler has the responsibility
/// to forward control events to here, and overall layout).  Replaces the standard Control class.
/// While it can be used to livesupport a control, it's best used as a more dynamic DrawingElement.
/// </summary>
public class DrawnControl
{
    public IDrawingProcessor Processor { get; set; }
    public DrawnControl Parent { get; set; }

    /// <summary>
    /// The DPI is read through Processor, so every scaling setter needs a processor.
    /// </summary>
    public int Dpi => Processor.Dpi;

    private Rectangle relativeUnscaledBounds;
    public Rectangle RelativeUnscaledBounds
    {
        get { return relativeUnscaledBounds; }
        set
        {
            relativeUnscaledBounds = value;
            this.relativeBounds = ScalingHelper.ZoomRect(this.relativeUnscaledBounds, Dpi);
        }
    }
    public Size UnscaledSize
    {
        get { return relativeUnscaledBounds.Size; }
        // Changes only the unscaled size; the scaled bounds catch up on the next
        // LayoutBeforeParent.
        set { relativeUnscaledBounds.Size = value; }
    }

    private Rectangle relativeBounds;
    public Rectangle RelativeBounds
    {
        get { return relativeBounds; }
        set
        {
            relativeBounds = value;
            this.relativeUnscaledBounds = ScalingHelper.UnzoomRect(this.relativeBounds, Dpi);
        }
    }
    public Rectangle Bounds
    {
        get
        {
            if (Parent == null)
                return this.relativeBounds;
            // Offsets add up along the parent chain: a parent at (10, 20) with relative bounds (5,
            // 5, 30, 10) gives (15, 25, 30, 10).
            return new Rectangle(Parent.Bounds.X + relativeBounds.X, Parent.Bounds.Y + relativeBounds.Y, relativeBounds.Width, relativeBounds.Height);
        }
    }

    public string Name { get; set; }
    public object Tag { get; set; }
    public Color? Color { get; set; }
    
    public event EventHandler Click;
    public ControlDock Dock { get; set; }
    public ControlAnchors ControlAnchor { get; set; }
    public bool AutoSize { get; set; } = false;
    public bool Visible { get; set; } = true;

    public int Height
    {
        get { return relativeBounds.Height; }
        // The size and edge setters go through RelativeBounds, so the unscaled copy is recomputed
        // too.
        set { RelativeBounds = new Rectangle(relativeBounds.X, relativeBounds.Y, relativeBounds.Width, value); }
    }
    public int Width
    {
        get { return relativeBounds.Width; }
        set { RelativeBounds = new Rectangle(relativeBounds.X, relativeBounds.Y, value, relativeBounds.Height); }
    }
    public int Left
    {
        get { return relativeBounds.Left; }
        set { RelativeBounds = new Rectangle(value, relativeBounds.Y, relativeBounds.Width, relativeBounds.Height); }
    }
    public int Top
    {
        get { return relativeBounds.Top; }
        set { RelativeBounds = new Rectangle(relativeBounds.X, value, relativeBounds.Width, relativeBounds.Height); }
    }

    public DrawnControl(IDrawingProcessor owner)
    {
        this.Processor = owner;
    }

    protected void OnClick()
    {
        Click?.Invoke(this, EventArgs.Empty);
    }

    public bool Contains(Point location)
    {
        return Bounds.Contains(location);
    }

    /// <summary>
    /// Raises Click with empty arguments; ControlLayerProcessor calls this from MouseDown.
    /// </summary>
    public void PerformClick()
    {
        OnClick();
    }

    public virtual void Draw(Graphics g, bool isHover, Color? accentColor = null)
    {
    }

    public virtual void LayoutBeforeParent()
    {
        // Layout treats the unscaled bounds as the source and rezooms them for the current DPI,
        // which is where a DPI change takes effect.
        relativeBounds = ScalingHelper.ZoomRect(relativeUnscaledBounds, Dpi);
    }

    public virtual void LayoutAfterParent()
    {

    }
}
