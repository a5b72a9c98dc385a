using System.Drawing;

namespace ElleRen.Utils
{
    /// <summary>
    /// An extension for PointF structure.
    /// </summary>
    public static class PointFExtension
    {
        /// <summary>
        /// Adds the specified offset.
        /// </summary>
        /// <param name="pt">The PT.</param>
        /// <param name="offset">The offset.</param>
        public static PointF Add(this PointF pt, PointF offset)
        {
            // Returns a new point; PointF is a value type, so the original is left unchanged.
            // (3,4) plus (1,2) gives (4,6).
            return new PointF(pt.X + offset.X, pt.Y + offset.Y);
        }

        /// <summary>
        /// Subtracts the specified offset.
        /// </summary>
        /// <param name="pt">The PT.</param>
        /// <param name="offset">The offset.</param>
        public static PointF Subtract(this PointF pt, PointF offset)
        {
            // (3,4) minus (1,2) gives (2,2).
            return new PointF(pt.X - offset.X, pt.Y - offset.Y);
        }
    }
}
