/*
 * A base for list items that draw an icon at the left of the row and shift the text past it.
 * Subclasses supply the image through GetIcon. They report through IsDisposableIcon whether
 * DrawContent disposes that image after drawing it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.CommonInterfaces;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;

namespace GarreTix.Controls.EnhancedList;

public abstract class IconListItem : EnhancedListItem
{
    protected abstract bool IsDisposableIcon();

    public override RectangleF GetTextBounds(Rectangle bounds, float zoom)
    {
        // The text starts after the icon plus 8 scaled pixels.
        int width = GetIconSize(zoom) + 8.Scale(zoom);
        return new RectangleF(bounds.X + width, bounds.Y, bounds.Width - width, bounds.Height);
    }

    protected virtual int GetIconSize(float zoom)
    {
        // Without an owner, the row height is taken as 34 scaled pixels; either way the icon is 2
        // scaled pixels smaller than the row.
        return (Owner?.ItemHeight ?? 34.Scale(zoom)) - 2.Scale(zoom);
    }

    public virtual Rectangle GetIconBounds(Rectangle bounds, float zoom)
    {
        var size = GetIconSize(zoom);
        var offset = 5.Scale(zoom);
        var padding = Owner.IconPadding;
        // Padding shrinks the icon on both sides: a 32-pixel icon with padding 2 becomes 28 by 28.
        return new Rectangle(bounds.Left + offset + padding, bounds.Y + (bounds.Height - size) / 2 + padding, size - padding * 2, size - padding * 2);
    }

    public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
    {
        var scaleFactor = ApplicationRenderer.GetScaleFactor(Owner.DeviceDpi);
        DrawText(g, isHover, isSelected, GetTextBounds(bounds, scaleFactor));
        Image image = null;
        try
        {
            // Any exception while getting or drawing the icon is caught, so the text already drawn
            // stays and the row still paints.
            image = GetIcon(scaleFactor);
            if (image != null)
            {
                var rect = GetIconBounds(bounds, scaleFactor);
                var oldMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(image, rect);
                g.SmoothingMode = oldMode;
            }
        }
        catch { }
        finally
        {
            // Subclasses that create a fresh image on each call return true from IsDisposableIcon,
            // so that image is released here.
            if (IsDisposableIcon())
                image?.Dispose();
        }
    }

    protected virtual Image GetIcon(float zoom)
    {
        return null;
    }
}
