/*
 * Adds a DrawRectangle overload taking RectangleF, forwarding its coordinates to the float
 * overload of Graphics.DrawRectangle.
 */
using System.Drawing;

namespace GarreTix.Common.Utils;

public static class GraphicsExtension
{
    public static void DrawRectangle(this Graphics g, Pen pen, RectangleF rect)
    {
        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
    }
}
