/*
 * A one-line list item that draws an AnyImage in an area at the left of the row and moves the text
 * to the right of that area. Constructors also accept a System.Drawing.Image, which is stored
 * through the AnyImage property.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;

namespace GarreTix.Controls.EnhancedList;

[Serializable]
public class ImageListItem : OneLineListItem
{
    public AnyImage Image { get; set; }

    public ImageListItem()
        : base()
    {
    }

    public ImageListItem(string text)
        : base(text)
    {
    }

    public ImageListItem(string text, bool isChecked, Image image)
        : base(text, isChecked)
    {
        this.Image = image;
    }

    public ImageListItem(string text, bool isChecked, Image image, object tag)
        : base(text, isChecked, tag)
    {
        this.Image = image;
    }

    public ImageListItem(string text, bool isChecked, AnyImage image, object tag)
        : base(text, isChecked, tag)
    {
        this.Image = image;
    }

    public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
    {
        // The base draws the text first, then the image is drawn, with the scale factor taken from
        // the Graphics.
        base.DrawContent(g, isHover, isSelected, bounds);
        var scaleFactor = ApplicationRenderer.GetScaleFactor(g);
        DrawImage(g, GetImageBounds(bounds, scaleFactor));
    }
    protected virtual void DrawImage(Graphics g, Rectangle imageBounds)
    {
        if (Image != null)
        {
            var oldMode = g.SmoothingMode;
            var oldInterpolation = g.InterpolationMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The bitmap is requested at the target size and the owner's DPI; a null result draws
            // nothing.
            var bitmap = Image.GetBitmap(imageBounds.Size, Owner.DeviceDpi);
            if (bitmap != null)
                g.DrawImage(bitmap, imageBounds);
            g.SmoothingMode = oldMode;
        }
    }
    public override RectangleF GetTextBounds(Rectangle bounds, float zoom)
    {
        // The text skips a square as wide as the row is high, plus 10 scaled pixels: in a 30-pixel
        // row it starts 30 pixels plus the scaled 10 from the left edge.
        return new RectangleF(bounds.X + bounds.Height + 10.Scale(zoom), bounds.Y, bounds.Width - bounds.Height - 10.Scale(zoom), bounds.Height);
    }

    public virtual Rectangle GetImageBounds(Rectangle bounds, float zoom)
    {
        var iconSize = Math.Min(bounds.Height, bounds.Width) - 8.Scale(zoom);
        // The image area is 8 scaled pixels smaller than the row's shorter side, starts 5 scaled
        // pixels in and spans the full row height; GetBoundsWithinBounds places the image inside
        // it from a 1 by 1 size with middle-center alignment.
        return DrawingUtils.GetBoundsWithinBounds(new Size(1, 1), new Rectangle(bounds.X + 5.Scale(zoom), bounds.Y, iconSize, bounds.Height), true, ContentAlignment.MiddleCenter);
    }
}
