/*
 * Converts lengths between units through pixels: a value is multiplied into pixels at the given
 * dpi by this unit's factor, then divided by the target unit's factor at the same dpi. The five
 * static units add themselves to one shared list as they are built, and GetBySymbol searches that
 * list. Equality, hashing and the == operator all compare the symbol alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// A unit of length for documents and pages. PixelsPerUnit is the count at 100 dpi; for the units
    /// that depend on the resolution the pixel count is scaled to the dpi given. A unit is known by
    /// its symbol, so a copy (from cloning or synchronization) equals the static unit it came from.
    /// </summary>
    [Serializable]
    public class LengthUnit
    {
        /// <summary>
        /// Static initializers run in textual order, so this list must stay above the unit fields;
        /// otherwise it would still be null when their constructors call Add.
        /// </summary>
        private static readonly List<LengthUnit> units = new List<LengthUnit>();

        /// <summary>
        /// 100 pixels per inch divided by 2.54 centimetres per inch; a millimetre is a tenth of
        /// that.
        /// </summary>
        public static readonly LengthUnit Centimeter = new LengthUnit("Centimeter", "cm", 39.370079f, true);
        public static readonly LengthUnit Milimeter = new LengthUnit("Milimeter", "mm", 3.9370079f, true);
        public static readonly LengthUnit Inch = new LengthUnit("Inch", "in", 100, true);
        /// <summary>
        /// Not scaled by dpi, so one unit is one pixel at any resolution.
        /// </summary>
        public static readonly LengthUnit Pixel = new LengthUnit("Pixel", "px", 1, false);
        /// <summary>
        /// An inch holds 72 points, so a point is 100/72 pixels at 100 dpi.
        /// </summary>
        public static readonly LengthUnit Point = new LengthUnit("Point", "pt", 100f / 72f, true);

        public string Name { get; }
        public string Symbol { get; }
        public float PixelsPerUnit { get; }
        public bool DpiDepend { get; }

        private LengthUnit(string name, string symbol, float pixelsPerUnitAt100Dpi, bool dpiDepend)
        {
            units.Add(this);
            Name = name;
            Symbol = symbol;
            PixelsPerUnit = pixelsPerUnitAt100Dpi;
            DpiDepend = dpiDepend;
        }

        private double PixelsPerUnitAt(float dpi)
        {
            // For example, Inch at 300 dpi gives 100 / 100 * 300 = 300 pixels per inch, while
            // Pixel stays at 1.
            return DpiDepend ? PixelsPerUnit / 100.0 * dpi : PixelsPerUnit;
        }

        public int GetPixels(double value, float dpi)
        {
            // Math.Round defaults to rounding halves to even, so 2.5 pixels becomes 2 and 3.5
            // becomes 4.
            return (int)Math.Round(GetPrecisePixels(value, dpi));
        }

        public float GetPrecisePixels(double value, float dpi)
        {
            return (float)(value * PixelsPerUnitAt(dpi));
        }

        public decimal GetPrecisePixels(decimal value, float dpi)
        {
            // The factor is computed as a double and only then made decimal, so this overload is
            // no more precise than that factor.
            return value * (decimal)PixelsPerUnitAt(dpi);
        }

        public double FromPixels(double value, float dpi)
        {
            return value / PixelsPerUnitAt(dpi);
        }

        public double ConvertTo(LengthUnit unit, double value, float dpi)
        {
            // For example, 1 inch to centimetres at 300 dpi gives 300 pixels, divided by 39.370079
            // / 100 * 300 ≈ 118.11, which is about 2.54.
            return unit.FromPixels(value * PixelsPerUnitAt(dpi), dpi);
        }

        public float ConvertTo(LengthUnit unit, float value, float dpi)
        {
            return (float)ConvertTo(unit, (double)value, dpi);
        }

        public decimal ConvertTo(LengthUnit unit, decimal value, float dpi)
        {
            return GetPrecisePixels(value, dpi) / (decimal)unit.PixelsPerUnitAt(dpi);
        }

        public SizeF ConvertTo(LengthUnit unit, SizeF size, float dpi)
        {
            return new SizeF(ConvertTo(unit, size.Width, dpi), ConvertTo(unit, size.Height, dpi));
        }

        public RectangleF ConvertTo(LengthUnit unit, RectangleF rect, float dpi)
        {
            return new RectangleF(ConvertTo(unit, rect.X, dpi), ConvertTo(unit, rect.Y, dpi),
                ConvertTo(unit, rect.Width, dpi), ConvertTo(unit, rect.Height, dpi));
        }

        public static float ConvertMMToPixels(double value, float dpi)
        {
            return Milimeter.GetPrecisePixels(value, dpi);
        }

        /// <summary>
        /// The unit with this symbol, compared exactly; defaultValue when none has it.
        /// </summary>
        public static LengthUnit GetBySymbol(string symbol, LengthUnit defaultValue = null)
        {
            // Case-sensitive, so "CM" does not match "cm" and returns defaultValue.
            return units.Find(x => x.Symbol == symbol) ?? defaultValue;
        }

        public override string ToString()
        {
            return Symbol;
        }

        public override bool Equals(object obj)
        {
            return obj is LengthUnit unit && unit.Symbol == Symbol;
        }

        public override int GetHashCode()
        {
            return Symbol?.GetHashCode() ?? 0;
        }

        public static bool operator ==(LengthUnit unit1, LengthUnit unit2)
        {
            // ReferenceEquals covers two nulls; a null on only one side is false, since Equals
            // fails the type test on null.
            return ReferenceEquals(unit1, unit2) || (unit1 is object && unit1.Equals(unit2));
        }

        public static bool operator !=(LengthUnit unit1, LengthUnit unit2)
        {
            return !(unit1 == unit2);
        }
    }
}
