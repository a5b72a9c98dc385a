using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// The members of DrawingUtils that its callers use and the first commit's pieces lack.
    /// </summary>
    public static partial class DrawingUtils
    {
        private static int? currentDpi;

        /// <summary>
        /// The resolution of the screen, read once.
        /// </summary>
        public static int GetCurrentDpi()
        {
            if (currentDpi == null)
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    currentDpi = (int)Math.Round(g.DpiY);
                }
            }
            return currentDpi.Value;
        }

        /// <summary>
        /// The point at the angle (degrees, clockwise from +X on the screen) on the ellipse with the
        /// centre and radii given.
        /// </summary>
        public static PointF CalculateEllipsePoint(float centerX, float centerY, float angle, float radiusX, float radiusY)
        {
            double radians = angle * Math.PI / 180;
            return new PointF((float)(centerX + radiusX * Math.Cos(radians)), (float)(centerY + radiusY * Math.Sin(radians)));
        }

        /// <summary>
        /// The outline of the ellipse in the bounds as a polygon of 32 points.
        /// </summary>
        public static IEnumerable<PointF> ApproximateEllipse(RectangleF bounds)
        {
            const int count = 32;
            PointF center = GetCenterOfRectangle(bounds);
            for (int i = 0; i < count; i++)
            {
                yield return CalculateEllipsePoint(center.X, center.Y, 360f * i / count, bounds.Width / 2, bounds.Height / 2);
            }
        }

        /// <summary>
        /// The triangle of an arrow head with its tip at the end of the line: length back along the
        /// line, halfWidth to each side.
        /// </summary>
        public static PointF[] CreateArrowCap(PointF start, PointF end, int length, int halfWidth)
        {
            double lineLength = GarreTix.Common.Utils.MathUtils.GetPointDistance(start, end);
            if (lineLength == 0) return new[] { end, end, end };
            double dx = (end.X - start.X) / lineLength, dy = (end.Y - start.Y) / lineLength;
            var basePoint = new PointF((float)(end.X - dx * length), (float)(end.Y - dy * length));
            return new[]
            {
                end,
                new PointF((float)(basePoint.X - dy * halfWidth), (float)(basePoint.Y + dx * halfWidth)),
                new PointF((float)(basePoint.X + dy * halfWidth), (float)(basePoint.Y - dx * halfWidth))
            };
        }

        public static StringAlignment GetVerticalAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return StringAlignment.Near;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

        public static StringAlignment GetHorizontalAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    return StringAlignment.Near;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// A colour written in hex ("#RRGGBB", "#AARRGGBB") or by its name ("red").
        /// </summary>
        public static Color GetColorFromHexOrName(string text)
        {
            text = text.Trim();
            return text.StartsWith("#") ? HexToColor(text) : Color.FromName(text);
        }

        /// <summary>
        /// The colour as "#RRGGBB", without alpha.
        /// </summary>
        public static string GetColorHexValue2(Color color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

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
