/*
 * Converts strings to numbers and dates, returning a caller-given default or null instead of
 * throwing when input is null or does not parse. The plain methods use the current culture, so
 * "1.5" can read differently where the decimal separator is a comma; the Invariant methods fix the
 * format to the invariant culture and accept NumberStyles.Any.
 */
using System;
using System.Globalization;

namespace RenneTo.Utils
{
	internal static class Parsers
	{
		public static int ParseInt(string str, int defaultValue)
		{
			if (str == null)
			{
				return defaultValue;
			}

			if (int.TryParse(str, out int result))
			{
				return result;
			}

			return defaultValue;
		}

		public static long ParseLong(string str, long defaultValue)
		{
			if (str == null)
			{
				return defaultValue;
			}

			if (long.TryParse(str, out long result))
			{
				return result;
			}

			return defaultValue;
		}

		public static float ParseFloat(string str, float defaultValue)
		{
			if (str == null)
			{
				return defaultValue;
			}

			if (float.TryParse(str, out float result))
			{
				return result;
			}

			return defaultValue;
		}

		public static double ParseDouble(string str, double defaultValue)
		{
			if (str == null)
			{
				return defaultValue;
			}

			if (double.TryParse(str, out double result))
			{
				return result;
			}

			return defaultValue;
		}

		public static double ParseDoubleInvariant(string str, double defaultValue)
		{
			double result = defaultValue;

			// TryParse sets result to 0 on failure, so the default is restored explicitly;
			// NumberStyles.Any also accepts thousands separators, so "1,000" gives 1000.
			if (!double.TryParse(str,
				NumberStyles.Any,
				NumberFormatInfo.InvariantInfo,
				out result))
				result = defaultValue;

			return result;
		}

		public static float ParseFloatInvariant(string str, float defaultValue = 0)
		{
			float result = defaultValue;

			if (!float.TryParse(str,
				NumberStyles.Any,
				NumberFormatInfo.InvariantInfo,
				out result))
				result = defaultValue;

			return result;
		}

		public static float? ParseNullableFloatInvariant(string str, float? defaultValue = default)
		{
			// With the default argument, null or unparseable input yields null rather than 0.
			if (float.TryParse(str,
				NumberStyles.Any,
				NumberFormatInfo.InvariantInfo,
				out float result))
				return result;
			return defaultValue;
		}

		public static double? ParseNullDouble(string str)
		{
			// Null or unparseable input gives null; parsing follows the current culture.
			if (double.TryParse(str, out double result))
			{
				return result;
			}

			return null;
		}

		public static int? ParseNullInt(string str)
		{
			if (int.TryParse(str, out int result))
			{
				return result;
			}

			return null;
		}

		public static DateTime ParseDateTime(string str, DateTime defaultValue)
		{
			DateTime result = defaultValue;

			// Null or unparseable input falls back to defaultValue; parsing follows the current
			// culture's date format.
			if (!DateTime.TryParse(str, out result))
				result = defaultValue;

			return result;
		}

		public static DateTime ParseDateTimeInvariant(string str, DateTime defaultValue)
		{
			DateTime result = defaultValue;

			if (!DateTime.TryParse(str, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out result))
				result = defaultValue;

			return result;
		}

		public static DateTime? ParseDateTime(string str)
		{
			DateTime result;

			if (DateTime.TryParse(str, out result))
			{
				return result;
			}

			return null;
		}

		public static int ParseIntInvariant(string str, int defaultValue)
		{
			int result = defaultValue;

			if (!int.TryParse(str,
				NumberStyles.Any,
				NumberFormatInfo.InvariantInfo,
				out result))
				result = defaultValue;

			return result;
		}

		public static float ParsePercentage(string value)
		{
			float result = 0;

			if (value == null)
			{
				return 0;
			}

			// Every % is removed and the rest parsed in the current culture, then divided by 100:
			// "50%" gives 0.5, a bare "0.5" gives 0.005, and unparseable text gives 0 because
			// TryParse leaves result at 0.
			float.TryParse(value.Replace("%", "").Trim(),
				out result);

			return result / 100f;
		}

		public static int ParseIntPercentage(string value)
		{
			float result = 0;

			if (value == null)
			{
				return 0;
			}

			float.TryParse(value.Replace("%", "").Trim(),
				out result);

			// Unlike ParsePercentage there is no division; the parsed number is truncated toward
			// zero, so "37.9%" gives 37.
			return (int)result;
		}
	}
}
