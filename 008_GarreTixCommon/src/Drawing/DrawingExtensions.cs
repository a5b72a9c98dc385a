using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// The DrawingUtils helpers that callers also use in extension form. They stand apart from
    /// DrawingUtils because files that import DrawingUtils with "using static" call the same names
    /// as plain methods.
    /// </summary>
    public static class DrawingExtensions
    {
        public static GraphicsPath GetRoundRectPath(this RectangleF rect, float roundWidth)
        {
            return DrawingUtils.GetRoundRectPath(rect, roundWidth);
        }

        /// <summary>The rectangle grown by size on every side; a negative size shrinks it.</summary>
        public static RectangleF InflateRectangle(this RectangleF rect, float size) => RectangleF.Inflate(rect, size, size);

        public static Rectangle DeflateRectangle(this Rectangle bounds, Padding padding)
        {
            return Rectangle.Round(DrawingUtils.DeflateRectangle((RectangleF)bounds, padding));
        }

        public static RectangleF DeflateRectangle(this RectangleF bounds, Padding padding, SizeF minimalSize = default)
        {
            return DrawingUtils.DeflateRectangle(bounds, padding, minimalSize);
        }
    }
}
