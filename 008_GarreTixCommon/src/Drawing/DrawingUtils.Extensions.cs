using System.Drawing;

namespace GarreTix.Common.Drawing
{
    public static partial class DrawingUtils
    {
        /// <summary>
        /// True for a colour whose brightness is below the middle, which wants light text on it.
        /// </summary>
        public static bool IsDarkColor(this Color color)
        {
            return color.GetBrightness() < 0.5f;
        }

        /// <summary>
        /// The colour halfway between the two, channel by channel, alpha included.
        /// </summary>
        public static Color CombineColors(Color color1, Color color2)
        {
            return Color.FromArgb((color1.A + color2.A) / 2, (color1.R + color2.R) / 2, (color1.G + color2.G) / 2, (color1.B + color2.B) / 2);
        }

        /// <summary>
        /// Subtracts half the size, which turns a centre into a top-left corner.
        /// </summary>
        public static PointF SubstractHalfSize(this PointF point, SizeF size)
        {
            return new PointF(point.X - size.Width / 2, point.Y - size.Height / 2);
        }
    }
}
