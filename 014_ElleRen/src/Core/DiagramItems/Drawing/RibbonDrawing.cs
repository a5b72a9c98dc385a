using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>Draws a ribbon banner: the two tails behind, in the style's alternate shade, and the band in front.</summary>
public static class RibbonDrawing
{
    /// <summary>
    /// The band spans the bounds less offset on each side and their height less two ribbon sizes;
    /// the tails stand out size*2 lower at both ends, each with a notch.
    /// </summary>
    public static void DrawRibbon(this DiagramDrawer drawer, DrawingParameters param, ItemStyle style, RectangleF bounds, int offset, int size)
    {
        if (size <= 0)
            return;
        float notch = Math.Min((bounds.Height - size * 2) / 2, bounds.Width / 2);
        float tailTop = bounds.Y + size * 2;
        float tailInner = offset + size * 1.5f;
        PointF[] leftTail =
        [
            new PointF(bounds.X, tailTop), new PointF(bounds.X + tailInner, tailTop), new PointF(bounds.X + tailInner, bounds.Bottom),
            new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X + notch, bounds.Bottom - notch)
        ];
        PointF[] rightTail =
        [
            new PointF(bounds.Right, tailTop), new PointF(bounds.Right - tailInner, tailTop), new PointF(bounds.Right - tailInner, bounds.Bottom),
            new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Right - notch, bounds.Bottom - notch)
        ];
        RectangleF band = new RectangleF(bounds.X + offset, bounds.Y, bounds.Width - offset * 2, bounds.Height - size * 2);
        ItemStyle tailStyle = style.GetAlternateStyle();
        foreach (PointF[] tail in new[] { leftTail, rightTail })
        {
            drawer.DrawPolygonShadow(style, tail, bounds);
            drawer.DrawPolygonBackground(tailStyle, tail, bounds);
            drawer.DrawPolygonBorder(style, tail, bounds);
        }
        using GraphicsPath bandPath = DrawingUtils.GetRoundRectPath(band, size / 2f);
        drawer.DrawPathShadow(style, bandPath, band);
        drawer.DrawPathBackground(style, bandPath, band);
        drawer.DrawPathBorder(style, bandPath, band);
    }
}
