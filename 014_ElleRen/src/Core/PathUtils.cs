using System;
using System.Drawing;

namespace ElleRen.Core
{
    /// <summary>
    /// Border points of the shapes that relationships end on, at a perimeter position. Positions
    /// run from 0 to 1 clockwise, a quarter for each side of the bounds: the top from its left
    /// end, the right side from its top, the bottom from its right end and the left side from its
    /// bottom (as ConcreteDiagramElement.GetPointOnBorder). Round and slanted shapes take the
    /// point of their outline in the direction of that rectangle point from the centre.
    /// </summary>
    public static class PathUtils
    {
        public static Point GetPointOnRectangle(RectangleF bounds, double perimeterPosition)
        {
            return Point.Round(GetRectanglePoint(bounds, perimeterPosition));
        }

        public static Point GetPointOnEllipse(RectangleF bounds, double perimeterPosition)
        {
            return Point.Round(ToEllipse(bounds, GetRectanglePoint(bounds, perimeterPosition)));
        }

        /// <summary>The ellipse point toward the point absolutePosition pixels along the side that the perimeter position names.</summary>
        public static Point GetPointOnEllipse(RectangleF bounds, double perimeterPosition, double absolutePosition)
        {
            return Point.Round(ToEllipse(bounds, GetRectanglePoint(bounds, perimeterPosition, absolutePosition)));
        }

        public static Point GetPointOnDiamond(RectangleF bounds, double perimeterPosition)
        {
            return Point.Round(ToDiamond(bounds, GetRectanglePoint(bounds, perimeterPosition)));
        }

        public static Point GetPointOnDiamond(RectangleF bounds, double perimeterPosition, double absolutePosition)
        {
            return Point.Round(ToDiamond(bounds, GetRectanglePoint(bounds, perimeterPosition, absolutePosition)));
        }

        /// <summary>
        /// A package: the body's border, except along the tab, where the top of the point is the
        /// header's top.
        /// </summary>
        public static Point GetPointOnPackage(RectangleF headerBounds, RectangleF bodyBounds, double perimeterPosition)
        {
            RectangleF all = RectangleF.Union(headerBounds, bodyBounds);
            PointF point = GetRectanglePoint(all, perimeterPosition);
            if (Math.Abs(point.Y - all.Top) < 0.5f && (point.X < headerBounds.Left || point.X > headerBounds.Right))
                point.Y = bodyBounds.Top;
            return Point.Round(point);
        }

        private static PointF GetRectanglePoint(RectangleF area, double perimeterPosition)
        {
            double position = Normalize(perimeterPosition) * 4;
            int side = Math.Min(3, (int)position);
            return GetSidePoint(area, side, (float)(position - side));
        }

        private static PointF GetRectanglePoint(RectangleF area, double perimeterPosition, double absolutePosition)
        {
            int side = Math.Min(3, (int)(Normalize(perimeterPosition) * 4));
            float length = side % 2 == 0 ? area.Width : area.Height;
            float share = length <= 0 ? 0 : (float)Math.Max(0, Math.Min(1, absolutePosition / length));
            return GetSidePoint(area, side, share);
        }

        private static PointF GetSidePoint(RectangleF area, int side, float share)
        {
            switch (side)
            {
                case 0: return new PointF(area.Left + area.Width * share, area.Top);
                case 1: return new PointF(area.Right, area.Top + area.Height * share);
                case 2: return new PointF(area.Right - area.Width * share, area.Bottom);
                default: return new PointF(area.Left, area.Bottom - area.Height * share);
            }
        }

        private static PointF ToEllipse(RectangleF bounds, PointF toward)
        {
            float a = bounds.Width / 2, b = bounds.Height / 2;
            PointF center = new PointF(bounds.X + a, bounds.Y + b);
            double angle = Math.Atan2(toward.Y - center.Y, toward.X - center.X);
            return new PointF(center.X + (float)(a * Math.Cos(angle)), center.Y + (float)(b * Math.Sin(angle)));
        }

        /// <summary>Where the ray from the centre toward the point leaves the diamond |dx|/a + |dy|/b = 1.</summary>
        private static PointF ToDiamond(RectangleF bounds, PointF toward)
        {
            float a = bounds.Width / 2, b = bounds.Height / 2;
            PointF center = new PointF(bounds.X + a, bounds.Y + b);
            float dx = toward.X - center.X, dy = toward.Y - center.Y;
            double extent = (a == 0 ? 0 : Math.Abs(dx) / a) + (b == 0 ? 0 : Math.Abs(dy) / b);
            if (extent == 0)
                return center;
            return new PointF(center.X + (float)(dx / extent), center.Y + (float)(dy / extent));
        }

        private static double Normalize(double perimeterPosition)
        {
            double value = perimeterPosition % 1;
            return value < 0 ? value + 1 : value;
        }
    }
}
