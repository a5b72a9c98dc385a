using System;
using System.Drawing;

namespace GarreTix.Common.Geometry
{
    public static class LineExtensions
    {
        /// <summary>
        /// The rectangle that the line spans, at least one unit wide and high, so that a
        /// horizontal or vertical line still meets the rectangles it crosses.
        /// </summary>
        public static RectangleF GetBounds(this Line line)
        {
            return new RectangleF(Math.Min(line.X1, line.X2), Math.Min(line.Y1, line.Y2),
                Math.Max(1, Math.Abs(line.X2 - line.X1)), Math.Max(1, Math.Abs(line.Y2 - line.Y1)));
        }
    }
}
