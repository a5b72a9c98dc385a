using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.Borders
{
    /// <summary>
    /// Helpers for placing things beside a shape's border.
    /// </summary>
    public static class BorderUtils
    {
        /// <summary>
        /// Moves a point on the border outward, away from the shape, by the given distance on the
        /// side it lies on.
        /// </summary>
        public static PointF GetOffsetPoint(PointF point, Side side, float distance)
        {
            switch (side)
            {
                case Side.Left:
                    return new PointF(point.X - distance, point.Y);
                case Side.Right:
                    return new PointF(point.X + distance, point.Y);
                case Side.Top:
                    return new PointF(point.X, point.Y - distance);
                default:
                    return new PointF(point.X, point.Y + distance);
            }
        }
    }
}
