using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// An entry of the ribbon's header strip (a tab header, a header button or a hosted control). The
/// header lays the entries out left or right by Alignment and routes the mouse to them.
/// </summary>
public abstract class RibbonHeaderItem(string headerText) : IShortcutKeysTarget
{
    private bool visible = true;
    private int layoutSuspended;

    public virtual string Caption { get; set; } = headerText;

    public virtual bool Visible
    {
        get => visible;
        set => visible = value;
    }

    /// <summary>The header strip that shows this item; the ribbon sets it when it lays out.</summary>
    public virtual RibbonBarHeader Owner { get; set; }

    public RibbonBar RibbonBar => Owner?.Owner;

    public RibbonHeaderItemAlignment Alignment { get; set; } = RibbonHeaderItemAlignment.Left;

    public Rectangle HeaderBounds { get; set; }

    /// <summary>The part of the header that holds the caption.</summary>
    public virtual Rectangle HeaderTextBounds => HeaderBounds;

    public object Tag { get; set; }

    public bool IsLayoutSuspended => layoutSuspended > 0;

    public event EventHandler Used;

    public abstract void DrawHeader(PaintEventArgs e);

    public virtual void CalculateLayout(Graphics g, int x)
    {
    }

    /// <summary>Lays the item out at x; an enforced width replaces the measured one.</summary>
    public virtual void CalculateLayout(Graphics g, int x, int? enforcedWidth = null)
    {
        CalculateLayout(g, x);
        if (enforcedWidth.HasValue)
            HeaderBounds = new Rectangle(HeaderBounds.X, HeaderBounds.Y, enforcedWidth.Value, HeaderBounds.Height);
    }

    public virtual void Use()
    {
        Used?.Invoke(this, EventArgs.Empty);
    }

    public virtual void MouseMove(MouseEventArgs e)
    {
    }

    public virtual void MouseEnter()
    {
    }

    public virtual void MouseLeave()
    {
    }

    public void SuspendLayout() => layoutSuspended++;

    public void ResumeLayout() => layoutSuspended = Math.Max(0, layoutSuspended - 1);

    public virtual bool CanBeActivated => Visible;

    string IShortcutKeysTarget.Name => Caption;

    Rectangle IShortcutKeysTarget.Bounds => HeaderBounds;

    public virtual IList<IShortcutKeysTarget> GetShortcutKeyItems() => null;
}
