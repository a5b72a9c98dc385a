using System;
using System.Drawing;

namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// Points on the border of a shape's bounds (rectangle, the diamond and the ellipse inscribed in
    /// it) at a perimeter position: 0-1 clockwise from the top left corner, a quarter per side. On
    /// the diamond and the ellipse the point is where the ray from the centre through the
    /// rectangle's point meets the shape, so 0.125 is the top and 0.375 the right on all three.
    /// </summary>
    public static class PathUtils
    {
        public static Point GetPointOnRectangle(RectangleF bounds, double perimeterPosition)
        {
            return Point.Round(GetRectanglePoint(bounds, perimeterPosition));
        }

        public static Point GetPointOnDiamond(RectangleF bounds, double perimeterPosition)
        {
            return ToShape(bounds, GetRectanglePoint(bounds, perimeterPosition), true);
        }

        /// <summary>The point absolutePosition pixels along the side that the perimeter position names.</summary>
        public static Point GetPointOnDiamond(RectangleF bounds, double perimeterPosition, double absolutePosition)
        {
            return ToShape(bounds, GetRectanglePoint(bounds, GetSidePosition(bounds, perimeterPosition, absolutePosition)), true);
        }

        public static Point GetPointOnEllipse(RectangleF bounds, double perimeterPosition)
        {
            return ToShape(bounds, GetRectanglePoint(bounds, perimeterPosition), false);
        }

        /// <summary>The point absolutePosition pixels along the side that the perimeter position names.</summary>
        public static Point GetPointOnEllipse(RectangleF bounds, double perimeterPosition, double absolutePosition)
        {
            return ToShape(bounds, GetRectanglePoint(bounds, GetSidePosition(bounds, perimeterPosition, absolutePosition)), false);
        }

        private static double Normalize(double perimeterPosition)
        {
            double value = perimeterPosition % 1;
            return value < 0 ? value + 1 : value;
        }

        private static PointF GetRectanglePoint(RectangleF bounds, double perimeterPosition)
        {
            double position = Normalize(perimeterPosition) * 4;
            int side = Math.Min(3, (int)position);
            float share = (float)(position - side);
            switch (side)
            {
                case 0: return new PointF(bounds.Left + bounds.Width * share, bounds.Top);
                case 1: return new PointF(bounds.Right, bounds.Top + bounds.Height * share);
                case 2: return new PointF(bounds.Right - bounds.Width * share, bounds.Bottom);
                default: return new PointF(bounds.Left, bounds.Bottom - bounds.Height * share);
            }
        }

        /// <summary>The perimeter position of the point absolutePosition pixels from the start of the side, clamped to the side.</summary>
        private static double GetSidePosition(RectangleF bounds, double perimeterPosition, double absolutePosition)
        {
            int side = Math.Min(3, (int)(Normalize(perimeterPosition) * 4));
            float length = side % 2 == 0 ? bounds.Width : bounds.Height;
            double share = length <= 0 ? 0 : Math.Max(0, Math.Min(1, absolutePosition / length));
            return (side + share) / 4;
        }

        /// <summary>Moves a point of the rectangle along the ray from the centre onto the diamond or the ellipse.</summary>
        private static Point ToShape(RectangleF bounds, PointF rectanglePoint, bool diamond)
        {
            float halfWidth = bounds.Width / 2, halfHeight = bounds.Height / 2;
            PointF center = new PointF(bounds.Left + halfWidth, bounds.Top + halfHeight);
            if (halfWidth <= 0 || halfHeight <= 0)
                return Point.Round(center);
            double dx = (rectanglePoint.X - center.X) / halfWidth, dy = (rectanglePoint.Y - center.Y) / halfHeight;
            double reach = diamond ? Math.Abs(dx) + Math.Abs(dy) : Math.Sqrt(dx * dx + dy * dy);
            if (reach == 0)
                return Point.Round(center);
            return Point.Round(new PointF((float)(center.X + dx / reach * halfWidth), (float)(center.Y + dy / reach * halfHeight)));
        }
    }
}
