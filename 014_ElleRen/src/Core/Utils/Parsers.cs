/*
 * Converts strings to numbers, dates, booleans and enums without throwing. Each method wraps a
 * TryParse call and, on failure, returns either the caller's default or null. Methods without
 * Invariant in the name parse with the current culture, so "1,5" can give different results on
 * different machines. The Invariant ones fix the format and, for numbers, accept NumberStyles.Any.
 */
using System;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace ElleRen.Core.Utils {
public static class Parsers
{
	public static int ParseInt(string str, int defaultValue)
	{
		if (str == null) {
			return defaultValue;
		}

		int val;

		// Uses integer style: whitespace and a leading sign are allowed, but thousands separators
		// and a decimal part are not, so "1,000" and "3.0" both give the default.
		if (int.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static decimal ParseDecimal(string str, decimal defaultValue)
	{
		if (str == null) {
			return defaultValue;
		}

		decimal val;

		if (decimal.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static long ParseLong(string str, long defaultValue)
	{
		if (str == null) {
			return defaultValue;
		}

		long val;

		if (long.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static float ParseFloat(string str, float defaultValue)
	{
		if (str == null) {
			return defaultValue;
		}

		float val;

		if (float.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static double ParseDouble(string str, double defaultValue)
	{
		if (str == null) {
			return defaultValue;
		}

		double val;

		if (double.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static double ParseDoubleInvariant(string str, double defaultValue)
	{
		double val = defaultValue;

		// NumberStyles.Any also admits thousands separators, currency symbols and exponents, so
		// "1,234.5" yields 1234.5.
		if (double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static float ParseFloatInvariant(string str, float defaultValue)
	{
		float val = defaultValue;

		if (float.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	/// <summary>
	/// Returns null instead of a default when the text does not parse, so callers can tell a
	/// missing value from zero.
	/// </summary>
	public static double? ParseNullDouble(string str)
	{
		double val;

		if (double.TryParse(str, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static double? ParseNullDoubleInvariant(string str)
	{
		double val;

		if (double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static float? ParseNullFloatInvariant(string str)
	{
		float val;

		if (float.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static int? ParseNullInt(string str)
	{
		int val;

		if (int.TryParse(str, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static DateTime ParseDateTime(string str, DateTime defaultValue)
	{
		DateTime val = defaultValue;

		// Day and month order follows the current culture.
		if (DateTime.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static DateTime ParseDateTimeInvariant(string str, DateTime defaultValue)
	{
		DateTime val = defaultValue;

		if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	/// <summary>
	/// When parsing fails, the caller's defaultValue is returned, which is null unless one is
	/// given.
	/// </summary>
	public static DateTime? ParseNullableDateTimeInvariant(string str, DateTime? defaultValue = default(DateTime?))
	{
		DateTime val;

		if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static bool ParseBooleanInvariant(string str, bool defaultValue = false)
	{
		bool val = defaultValue;

		// bool.TryParse accepts only "true" or "false", ignoring case and surrounding whitespace;
		// the invariant culture plays no part here.
		if (bool.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	/// <summary>
	/// Same culture-dependent parse as the defaulted overload, but failure gives null.
	/// </summary>
	public static DateTime? ParseDateTime(string str)
	{
		DateTime val;

		if (DateTime.TryParse(str, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static DateTime? ParseDateTimeInvariant(string str)
	{
		DateTime val;

		if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val)) {
			return val;
		} else {
			return null;
		}
	}

	public static int ParseIntInvariant(string str, int defaultValue)
	{
		int val = defaultValue;

		if (int.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static decimal ParseDecimalInvariant(string str, decimal defaultValue)
	{
		decimal val = defaultValue;

		if (decimal.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static decimal? ParseNullableDecimalInvariant(string str, decimal? defaultValue = default(decimal?))
	{
		decimal val = 0;

		if (decimal.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	public static decimal? ParseNullableDecimal(string str, decimal? defaultValue = default(decimal?))
	{
		decimal val = 0;

		if (decimal.TryParse(str, out val)) {
			return val;
		} else {
			return defaultValue;
		}
	}

	/// <summary>
	/// Strips every percent sign and converts to a fraction, so " 25 %" gives 0.25. Text that still
	/// fails to parse gives 0, because TryParse sets res to 0.
	/// </summary>
	public static float ParsePercentage(string value)
	{
		if (value == null) {
			return 0;
		}

		float res = 0;

		float.TryParse(value.Replace("%", "").Trim(), out res);

		return res / 100;
	}

	/// <summary>
	/// Unlike ParsePercentage, keeps the percent scale and truncates toward zero: "12.7%" gives 12
	/// and "-12.7%" gives -12.
	/// </summary>
	public static int ParseIntPercentage(string value)
	{
		if (value == null) {
			return 0;
		}

		float res = 0;

		float.TryParse(value.Replace("%", "").Trim(), out res);

		return (int)res;
	}

	/// <summary>
	/// True only for text that parses as an int between min and max, both inclusive; null,
	/// non-numeric or overflowing text gives false.
	/// </summary>
	public static bool CheckInt(string value, int min, int max)
	{
		if (value == null) {
			return false;
		}

		int res = 0;

		if (int.TryParse(value, out res)) {
			if (res >= min && res <= max) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Matching ignores case, and Enum.TryParse also accepts numeric text, which converts even when
	/// no member has that value.
	/// </summary>
	internal static TEnum ParseEnum<TEnum>(string text, TEnum defaultValue) where TEnum : struct
	{
		TEnum retValue;

		if (Enum.TryParse<TEnum>(text, true, out retValue)) {
			return retValue;
		} else {
			return defaultValue;
		}
	}
}
}
