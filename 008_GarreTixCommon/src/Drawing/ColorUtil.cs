using System.Drawing;

namespace GarreTix.Common.Drawing
{
    /// <summary>Drawing helpers for colour pickers.</summary>
    public static class ColorUtil
    {
        /// <summary>
        /// Fills the bounds with a grey and white chessboard (squares of 4 pixels at 96 DPI), the
        /// background that shows how transparent a colour drawn over it is.
        /// </summary>
        public static void DrawChessboard(Graphics g, Rectangle bounds, int dpi)
        {
            int square = System.Math.Max(2, 4 * dpi / 96);
            var state = g.Save();
            g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            g.FillRectangle(Brushes.White, bounds);
            for (int y = bounds.Top; y < bounds.Bottom; y += square)
                for (int x = bounds.Left + ((y - bounds.Top) / square % 2) * square; x < bounds.Right; x += 2 * square)
                    g.FillRectangle(Brushes.LightGray, x, y, square, square);
            g.Restore(state);
        }

        /// <summary>
        /// Fills the bounds with the colour, over the chessboard when it is not opaque.
        /// </summary>
        public static void DrawColor(Graphics g, Color color, Rectangle bounds)
        {
            if (color.A < 255)
                DrawChessboard(g, bounds, (int)g.DpiX);
            using (var brush = new SolidBrush(color))
                g.FillRectangle(brush, bounds);
        }
    }
}
