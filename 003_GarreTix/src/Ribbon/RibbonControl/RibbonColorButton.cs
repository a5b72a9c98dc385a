/*
 * Split button whose drop-down is the ribbon's shared color panel and which paints its Color as a
 * strip across the bottom of its button part. When the panel delivers a Color result, the button
 * stores it and then runs its click, so handlers see the new color.
 */
using ElleRen.Svg;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonColorButton : RibbonSplitButton
{
    private Color color = Color.Transparent;
    public Color Color
    {
        get { return color; }
        set { color = value; }
    }

    public override IDropDownPanel CustomPanel
    {
        // Always the ribbon's shared panel; assignments are ignored.
        get { return RibbonBar.ColorDropDown; }
        set { }
    }

    public override Size CustomPanelUnscaledSize
    {
        get { return RibbonBar.ColorDropDownUnscaledSize; }
    }


    /// <summary>
    /// Do not use this ctor for instantiating standalone, needed for serialization
    /// </summary>
    protected RibbonColorButton()
    {
    }

    public RibbonColorButton(string localizationName)
        : base(localizationName)
    {
    }

    public RibbonColorButton(string localizationName, AnyImage image, AnyImage simpleImage) : base(localizationName, image, simpleImage)
    {
    }

    public RibbonColorButton(RibbonColorButton button)
        : base(button)
    {
        color = button.color;
    }

    public void SetPalette(Palette palette)
    {
        // Replaces the shared panel's palettes with the default one plus the given palette;
        // nothing happens without a ribbon or a color panel.
        if(this.RibbonBar?.ColorDropDown != null)
        {
            RibbonBar.ColorDropDown.ClearPalettes();
            RibbonBar.ColorDropDown.AddDefaultPalette();
            RibbonBar.ColorDropDown.AddPalette(palette, true);
            RibbonBar.ColorDropDown.UpdatePalettes();
        }
    }

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        base.Draw(e, context);
        Graphics graphics = e.Graphics;
        // One sixth of the button height, at least 2 px: a height of 60 gives 10, and a height of
        // 9 gives 2.
        int lineHeight = Math.Max(2, ButtonBounds.Height/6);
        Rectangle colorLineBounds = new Rectangle(ButtonBounds.X + 2, ButtonBounds.Bottom - lineHeight - 1, ButtonBounds.Width - 5, lineHeight);
        graphics.FillRectangle(new SolidBrush(color), colorLineBounds);
        graphics.DrawRectangle(new Pen(RibbonBar.Style.ItemForeColor), colorLineBounds);
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
    }

    protected override void OnResultSet(CustomResultEventArgs e)
    {
        base.OnResultSet(e);
        // A result that is not a Color leaves Color unchanged and triggers no click.
        if(e.Result is Color resultColor)
        {
            Color = resultColor;
            OnClick(EventArgs.Empty);
        }
    }

    public override RibbonItem Clone()
    {
        return new RibbonColorButton(this);
    }
}
