/*
 * Lets a Graphics draw a RectangleF outline by passing its four float fields to the float
 * DrawRectangle overload.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public static class GraphicsExtension
    {
        public static void DrawRectangle(this Graphics g, Pen pen, RectangleF rect)
        {
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
