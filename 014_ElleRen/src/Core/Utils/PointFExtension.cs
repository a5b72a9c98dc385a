/*
 * Extension methods for component-wise PointF arithmetic. Each one returns a new point and leaves
 * its input unchanged.
 */
using System.Drawing;

namespace ElleRen.Core.Utils
{
    public static class PointFExtension
    {
        public static PointF Add(this PointF pt, PointF offset)
        {
            return new PointF(pt.X + offset.X, pt.Y + offset.Y);
        }

        public static PointF Subtract(this PointF pt, PointF offset)
        {
            return new PointF(pt.X - offset.X, pt.Y - offset.Y);
        }

        public static PointF SubstractHalfSize(this PointF pt, SizeF size)
        {
            // Half the size in each axis, so centre (50,30) with size (20,10) gives (40,25), the
            // top-left of a box centred on pt.
            return new PointF(pt.X - size.Width/2, pt.Y - size.Height/2);
        }
    }
}
