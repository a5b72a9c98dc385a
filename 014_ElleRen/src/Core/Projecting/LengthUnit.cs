using System;

using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using ElleRen.Core.Utils;
using System.Resources;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// Represents various units of measurement used for diagramming and such.
	/// </summary>
	/// <remarks>
	/// Instances of this class cannot be created and are only accessible via static
	/// members such as <see cref="Inch"/> or <see cref="Centimeter"/>
	/// </remarks>
	[Serializable]
    public class LengthUnit
	{
		/// <summary>
		/// Every unit constructed is appended here, so this list holds exactly the five static
		/// units; it is filled during static initialization, before any static method can run.
		/// </summary>
		private static List<LengthUnit> units = new List<LengthUnit>();

		/// <summary>
		/// Gets a value indicating whether dpi affects size of this unit in pixels
		/// </summary>
		public bool DpiDepend
		{
			get
			{
				return dpiDepend;
			}
			set
			{
				dpiDepend = value;
			}
		}

		/// <summary>
		/// Gets the human-readable name of this unit. 
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Gets the symbol that represents this unit of measurement
		/// (such as mm or in).
		/// </summary>
		public string Symbol
		{
			get
			{
				return symbol;
			}
			set
			{
				symbol = value;
			}
		}

		/// <summary>
		/// Pixel count of one unit at 100 dpi for dpi-dependent units; for Pixel it is the fixed
		/// count regardless of dpi.
		/// </summary>
		public float PixelsPerUnit
		{
			get
			{
				return pixelsPerUnit;
			}
			set
			{
				pixelsPerUnit = value;
			}
		}

		/// <summary>
		/// Centimeter measurement unit.
		/// </summary>
		public static readonly LengthUnit Centimeter = new LengthUnit("Centimeter", "cm", 39.0625f);

		/// <summary>
		/// Millimeter measurement unit.
		/// </summary>
		public static readonly LengthUnit Milimeter = new LengthUnit("Milimeter", "mm", 3.9063f);

		/// <summary>
		/// Inch measurement unit.
		/// </summary>
		public static readonly LengthUnit Inch = new LengthUnit("Inch", "in", 100);

		/// <summary>
		/// Pixel measurement unit.
		/// </summary>
		public static readonly LengthUnit Pixel = new LengthUnit("Pixel", "px", 1, false);
		
		/// <summary>
		/// Point measurement unit.
		/// </summary>
		public static readonly LengthUnit Point = new LengthUnit("Point", "pt", 1.3889f);

		private string name;
		private string symbol;
		
		private float pixelsPerUnit;
		private bool dpiDepend = true;
		
		/// <summary>
		/// Units built through this overload scale with dpi.
		/// </summary>
		private LengthUnit(string name, string symbol, float pixelsPerUnitAt100Dpi)
			: this(name, symbol, pixelsPerUnitAt100Dpi, true)
		{
			//nothing
		}

		private LengthUnit(string name, string symbol, float pixelsPerUnitAt100Dpi, bool dpiDepend)
		{
			// Registration happens in the constructor, so the order of the static fields decides
			// the order of GetUnits and the search order of GetBySymbol.
			units.Add(this);

			this.name = name;
			this.symbol = symbol;
			this.pixelsPerUnit = pixelsPerUnitAt100Dpi;
			this.dpiDepend = dpiDepend;
		}

		/// <summary>
		/// Converts the given dimension in this unit of length to pixels.
		/// </summary>
		/// <param name="value">The value to be converted.</param>
		/// <returns>Number of pixels equal to the given measurement.</returns>
		public int GetPixels(double value, float dpi)
		{
			// Scales the 100-dpi factor to the requested dpi, e.g. 2 cm at 96 dpi gives 2 *
			// 39.0625 / 100 * 96 = 75 pixels.
			if (dpiDepend)
				return (int)Math.Round(value * (PixelsPerUnit / 100f * dpi));
			else
				return (int)Math.Round(value * pixelsPerUnit);
		}

		/// <summary>
		/// Converts the given dimension in this unit of length to pixels. Unlike <see cref="GetPixels(double, float)"/>, the
		/// returned value is not rounded up to the nearest integer.
		/// </summary>
		/// <param name="value">The value to be converted.</param>
		/// <returns>Precise number of pixels equal to the given measurement.</returns>
		public float GetPrecisePixels(double value, float dpi)
		{
			if (dpiDepend)
				return (float)(value * (PixelsPerUnit / 100f * dpi));
			else
				return (float)(value * pixelsPerUnit);
		}

		/// <summary>
		/// Converts the given dimension in this unit of length to pixels. Unlike <see cref="GetPixels(double, float)"/>, the
		/// returned value is not rounded up to the nearest integer.
		/// </summary>
		/// <param name="value">The value to be converted.</param>
		/// <returns>Precise number of pixels equal to the given measurement.</returns>
		public decimal GetPrecisePixels(decimal value, float dpi)
		{
			// Goes through decimal so the result is not truncated to float; the float factor and
			// dpi are still converted first, so their float precision carries over.
			if (dpiDepend)
				return value * ((decimal)PixelsPerUnit / 100m * (decimal)dpi);
			else
				return value * (decimal)pixelsPerUnit;
		}

		/// <summary>
		/// Converts the given number of pixels into the given unit of measurement.
		/// </summary>
		/// <param name="value">
		/// The value to be converted.
		/// </param>
		/// <returns>
		/// The number of units in this unit of measurement, rounded to two decimals,
		/// equal to the given number of pixels.
		/// </returns>
		public double FromPixels(int value, int dpi)
		{
			// A dpi of zero divides by zero for dpi-dependent units; in float arithmetic that
			// gives infinity or NaN rather than throwing.
			if (dpiDepend)
				return (double)Math.Round((value / (PixelsPerUnit / 100f * dpi)), 2);
			else
				return (double)Math.Round((value / pixelsPerUnit), 2);
		}

		/// <summary>
		/// Returns the symbol that represents this unit of measurement (such as mm or in).
		/// This method is equivalent to retrieving the <see cref="Symbol"/> property value.
		/// </summary>
		/// <returns>The symbol that represents this unit of measurement (such as mm or in).</returns>
		public override string ToString()
		{
			return symbol;
		}

		/// <summary>
		/// Gets LengthUnit by its symbol. Returns defaultValue if not found
		/// </summary>
		public static LengthUnit GetBySymbol(string symbol, LengthUnit defaultValue = null)
		{
			// Compares symbols by exact, case-sensitive string equality, and the first match in
			// registration order wins.
			foreach (LengthUnit unit in units)
			{
				if (unit.symbol == symbol)
					return unit;
			}
			return defaultValue;
		}

		/// <summary>
		/// Converts through pixels at the current screen dpi, so the dpi cancels out except for
		/// rounding; the result is always rounded to two decimals by FromPixels.
		/// </summary>
		public decimal ConvertTo(LengthUnit unit, decimal value)
		{
			return ConvertTo(unit, value, DrawingUtils.GetCurrentDpi());
		}

		/// <summary>
		/// Converts through pixels at the given dpi (a printer's, for instance).
		/// </summary>
		public decimal ConvertTo(LengthUnit unit, decimal value, float dpi)
		{
			return unit.FromPixels(GetPrecisePixels(value, dpi), dpi);
		}

		public float ConvertTo(LengthUnit unit, float value)
		{
			// The float value is widened to double, and the double FromPixels overload is chosen
			// because GetPrecisePixels returns float.
			return (float)unit.FromPixels(GetPrecisePixels(value, DrawingUtils.GetCurrentDpi()), DrawingUtils.GetCurrentDpi());
		}

        public double FromPixels(double value, float dpi)
        {
            if (dpiDepend)
                return (double)Math.Round((value / (PixelsPerUnit / 100f * dpi)), 2);
            else
                return (double)Math.Round((value / pixelsPerUnit), 2);
        }

		/// <summary>
		/// Decimal division by zero throws DivideByZeroException, unlike the float and double
		/// overloads.
		/// </summary>
		public decimal FromPixels(decimal value, float dpi)
		{
			if (dpiDepend)
				return Math.Round((value / ((decimal)PixelsPerUnit / 100m * (decimal)dpi)), 2);
			else
				return Math.Round((value / (decimal)pixelsPerUnit), 2);
		}

		/// <summary>
		/// Each coordinate is converted independently, so each is rounded to two decimals on its
		/// own.
		/// </summary>
		public RectangleF ConvertTo(LengthUnit unit, RectangleF rect)
		{
			return new RectangleF(ConvertTo(unit, rect.X), ConvertTo(unit, rect.Y),
				ConvertTo(unit, rect.Width), ConvertTo(unit, rect.Height));
		}

		public static LengthUnit FromGraphicsUnit(GraphicsUnit unit)
		{
			// Centimeter has no GraphicsUnit counterpart; Display, Document and World are not
			// mapped.
			switch(unit)
			{
				case GraphicsUnit.Inch:
					return Inch;
				case GraphicsUnit.Millimeter:
					return Milimeter;
				case GraphicsUnit.Pixel:
					return Pixel;
				case GraphicsUnit.Point:
					return Point;
			}

			// Thrown for every GraphicsUnit value not listed above.
			throw new NotSupportedException();
		}

		public static List<LengthUnit> GetUnits()
		{
			// Returns the shared list itself, so adding or removing items changes what GetBySymbol
			// searches.
			return units;
		}

		public SizeF ConvertTo(LengthUnit unit, SizeF size)
		{
			return new SizeF(ConvertTo(unit, size.Width), ConvertTo(unit, size.Height));
		}
	}
}
