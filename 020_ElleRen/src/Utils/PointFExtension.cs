using System.Linq;
using System.Drawing;

namespace ElleRen.Utils
{
    /// <summary>
    /// Adds some extension methods to the <see cref="PointF"/> class.
    /// </summary>
    public static class PointFExtension
    {
        /// <summary>
        /// Adds the specified point to an offset.
        /// </summary>
        /// <param name="pt">The point.</param>
        /// <param name="offset">An offset.</param>
        /// <returns>Point + offset.</returns>
        public static PointF Add(this PointF pt, PointF offset)
        {
            // Adds each coordinate separately. Example: (10,20) plus (5,-3) gives (15,17).
            return new PointF(pt.X + offset.X, pt.Y + offset.Y);
        }

        /// <summary>
        /// Subtracts the specified offset from the point.
        /// </summary>
        /// <param name="pt">The point.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>Point - offset.</returns>
        public static PointF Subtract(this PointF pt, PointF offset)
        {
            // Example: (10,20) minus (5,-3) gives (5,23).
            return new PointF(pt.X - offset.X, pt.Y - offset.Y);
        }
    }
}
