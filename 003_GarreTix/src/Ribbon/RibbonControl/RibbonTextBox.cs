/*
 * Holds the field's text and lays out textBounds, which Draw, Offset and subclasses rely on.
 * Setting Text tells the ribbon and TextChanged listeners, asks the ribbon to update its text box
 * and repaints; SetTextWithoutEvents does none of this. ConfirmText informs the ribbon, runs
 * DefaultAction with the text, then raises TextConfirmed. A subclass keeps room for buttons at the
 * right edge through ButtonsWidth.
 */
using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// An editable text field on the ribbon, with an optional image before the text; the ribbon body
/// opens its editor over TextBounds when the item is pressed.
/// </summary>
public class RibbonTextBox : RibbonImageItem, IRibbonTextItem
{
    public event EventHandler TextChanged;
    protected void OnTextChanged(EventArgs e)
    {
        // The ribbon hears of the change before the item's own listeners.
        RibbonBar?.OnRibbonItemTextChanged(new RibbonTextItemEventArgs(this, text));
        TextChanged?.Invoke(this, e);
    }

    public event EventHandler TextConfirmed;
    protected virtual void OnTextConfirmed(EventArgs e)
    {
        RibbonBar?.OnRibbonItemTextConfirmed(new RibbonTextItemEventArgs(this, text));
        // DefaultAction receives the confirmed text as its input.
        DefaultAction?.Invoke(new ActionInput(this, text));
        TextConfirmed?.Invoke(this, e);
    }

    private string text = "";
    public virtual string Text
    {
        get { return text; }
        set
        {
            text = value;
            OnTextChanged(EventArgs.Empty);
            RibbonBar?.UpdateTextBox();
            Invalidate();
        }
    }

    /// <summary>
    /// Set by CalculateLayout and moved by Offset; subclasses place their buttons from it.
    /// </summary>
    protected Rectangle textBounds;
    public Rectangle TextBounds => textBounds;

    public bool AllowTextEditing { get; set; } = true;

    /// <summary>
    /// 0 keeps the width from the base layout; any other value is unscaled and multiplied by
    /// ScaleFactor, so 80 at 1.5 gives 120.
    /// </summary>
    public int Width { get; set; }

    public RibbonTextBox()
    {
        Size = new Size(60, 20);
    }

    public RibbonTextBox(RibbonTextBox item)
        : base(item)
    {
        // The clone shares the source's handlers.
        TextChanged = item.TextChanged;
        TextConfirmed = item.TextConfirmed;
        text = item.text;
        textBounds = item.textBounds;
        AllowTextEditing = item.AllowTextEditing;
        Width = item.Width;
    }

    /// <summary>Sets the text without telling the ribbon or the listeners (state updates).</summary>
    public void SetTextWithoutEvents(string text)
    {
        // No repaint is requested either.
        this.text = text;
    }

    public void ConfirmText()
    {
        OnTextConfirmed(EventArgs.Empty);
    }

    /// <summary>The field's outline, left of any buttons that a subclass puts at its right edge.</summary>
    protected Rectangle EditorBounds => Rectangle.FromLTRB(textBounds.X, textBounds.Y, bounds.Right, textBounds.Bottom);

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        Graphics graphics = e.Graphics;
        // The image sits at the left edge, centred vertically.
        if (Image != null)
            DrawCommandIcon(graphics, new Rectangle(bounds.X, bounds.Y + (bounds.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height));
        bool hover = RibbonBarBody?.HoverItem == this;
        var path = DrawingUtils.GetRoundRectPath(EditorBounds, RibbonBar.Style.ButtonRounding);
        graphics.FillPath(new SolidBrush(hover ? RibbonBar.Style.HoverTextBoxBackgroundColor : RibbonBar.Style.TextBoxBackgroundColor), path);
        graphics.DrawPath(new Pen(hover ? RibbonBar.Style.HoverTextBoxBorderColor : RibbonBar.Style.TextBoxBorderColor, 1.Scale(RibbonBar)), path);
        var format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near, FormatFlags = StringFormatFlags.NoWrap };
        // A disabled field draws its text in the border colour.
        Color foreColor = Enabled ? RibbonBar.Style.TextBoxForeColor : RibbonBar.Style.TextBoxBorderColor;
        graphics.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(foreColor), textBounds, format);
    }

    public override void CalculateLayout(Graphics g, PaintContext context)
    {
        base.CalculateLayout(g, context);
        if (Width != 0)
            bounds.Width = (int)(Width * RibbonBar.ScaleFactor);
        bounds.Height = RibbonBar.ScaledTextBoxHeight;
        // The text starts 2 px after the image.
        int left = Image == null ? bounds.X : bounds.X + ImageSize.Width + 2;
        // With X 0, width 100, height 22, a 16 px image and ButtonsWidth 11: left is 18 and the
        // text area is 71 by 20.
        textBounds = new Rectangle(left, bounds.Y, bounds.Right - left - ButtonsWidth, bounds.Height - 2);
    }

    /// <summary>Width that a subclass keeps free at the right edge for its buttons.</summary>
    protected virtual int ButtonsWidth => 0;

    public override RibbonItem Clone()
    {
        return new RibbonTextBox(this);
    }

    internal override void Offset(int x, int y)
    {
        base.Offset(x, y);
        // Moves textBounds with bounds, so drawing and the editor stay over the field.
        textBounds.Offset(x, y);
    }
}
