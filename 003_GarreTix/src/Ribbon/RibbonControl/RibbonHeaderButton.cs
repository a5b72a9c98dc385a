/*
 * Draws a header item as an image button and sizes its header slot from the tab icon size.
 * CalculateLayout sets HeaderBounds, and DrawHeader reads it, choosing a pressed or hover
 * background from the owner's HoverTab and IsMouseDown.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonHeaderButton(string headerText) : RibbonHeaderItem(headerText)
{
    private AnyImage image;

    public AnyImage Image
    {
        get => image;
        set => image = value;
    }

    public override void DrawHeader(PaintEventArgs e)
    {
        Graphics g = e.Graphics;

        int dpi = RibbonBar.DeviceDpi;

        // twist is a copy of HeaderBounds; when pressed it moves one pixel right and down, so the
        // icon shifts while the background stays put.
        Rectangle twist = HeaderBounds;
        Rectangle rect = new(HeaderBounds.X, HeaderBounds.Y, HeaderBounds.Width,
            HeaderBounds.Height);
        if (Owner.HoverTab == this && Owner.IsMouseDown)
        {
            RibbonBar.Renderer.DrawPressedHeaderButton(g, rect);
            twist.Offset(1, 1);
        }
        else if (Owner.HoverTab == this)
        {
            RibbonBar.Renderer.DrawHoverHeaderButton(g, rect);
        }

        // Centers the icon in twist: a 28-wide header with a 20-wide icon gives an X offset of
        // (28-20)/2 = 4.
        RectangleF imageBounds = new(
        twist.X + (twist.Width - RibbonBar.ScaledTabIconSize.Width) / 2,
        twist.Y + (twist.Height - RibbonBar.ScaledTabIconSize.Height) / 2,
        RibbonBar.ScaledTabIconSize.Width,
        RibbonBar.ScaledTabIconSize.Height);

        bool isDarkMode = ApplicationRenderer.BasicStyle.IsDarkMode;

        if (RibbonBar.ShowSimpleIcons)
        {
            // A null image draws nothing on either path, and the disabled flag passed here is
            // always false.
            image?.DrawWithCommandPalette(g, Rectangle.Round(imageBounds),
                dpi, isDarkMode, false);
        }
        else
        {
            image?.Draw(g, Rectangle.Round(imageBounds), dpi,
                imageScaleAdjust: isDarkMode);
        }
    }

    public override void Use()
    {
        base.Use();
    }

    public override void CalculateLayout(Graphics g, int x, int? enforcedWidth = null)
    {
        // The width is the icon width plus 4, the height is two less than the tab header size, and
        // y is always 0.
        HeaderBounds = new Rectangle(x, 0, Owner.Owner.ScaledTabIconSize.Width + 4,
            Owner.Owner.TabHeaderSize - 2);
    }
}
