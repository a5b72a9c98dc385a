/*
 * Wraps one numeric path coordinate as a PathPart; ToString writes it with the invariant format,
 * so the decimal separator is a dot.
 */
using System.Globalization;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents Coordinate Part of Path.
    /// </summary>
    public class PathCoordinatePart : PathPart
    {
        public double Value { get; set; }

        public PathCoordinatePart(double value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.ToString(NumberFormatInfo.InvariantInfo);
        }
    }
}
