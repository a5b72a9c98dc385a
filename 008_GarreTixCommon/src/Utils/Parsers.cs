/*
 * Converts strings to numbers, dates, booleans, enums, GUIDs and durations, returning a
 * caller-supplied default or null instead of throwing on bad input. Methods without Invariant in
 * their name, and ParseNullableIntInvariant, parse with the current culture's default styles. The
 * other Invariant methods use the invariant culture, with NumberStyles.Any for numbers. The
 * duration parsers accept a bare number, a colon-separated TimeSpan, or a mix of numbers and unit
 * words, which they split with a regex and total.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace GarreTix.Common.Utils
{
    public static class Parsers
    {
        /// <summary>
        /// Null returns defaultValue, and so does any text that Int32.TryParse rejects, such as
        /// "12.5" or a value outside Int32 range.
        /// </summary>
        public static int ParseInt(this string str, int defaultValue)
        {
            if (str != null && Int32.TryParse(str, out int value))
                return value;

            return defaultValue;
        }

        public static Decimal ParseDecimal(string str, Decimal defaultValue)
        {
            if (str != null && Decimal.TryParse(str, out Decimal value))
                return value;

            return defaultValue;
        }

        public static long ParseLong(string str, long defaultValue)
        {
            if (str != null && long.TryParse(str, out long value))
                return value;

            return defaultValue;
        }

        public static float ParseFloat(string str, float defaultValue)
        {
            if (str != null && Single.TryParse(str, out float value))
                return value;

            return defaultValue;
        }

        public static double ParseDouble(string str, double defaultValue)
        {
            if (str != null && double.TryParse(str, out double value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// NumberStyles.Any accepts thousands separators, exponents, parentheses and the invariant
        /// currency sign, so "1,234.5" gives 1234.5 whatever the current culture is.
        /// </summary>
        public static double ParseDoubleInvariant(string str, double defaultValue = 0)
        {
            double value = defaultValue;
            if (double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }
        public static float ParseFloatInvariant(this string str, float defaultValue = 0)
        {
            float value = defaultValue;
            if (float.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }

        public static double? ParseNullDouble(string str)
        {
            if (str != null && Double.TryParse(str, out double value))
                return value;

            return null;
        }
        public static double? ParseNullDoubleInvariant(string str)
        {
            if (Double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double value))
                return value;

            return null;
        }
        public static float? ParseNullFloatInvariant(string str)
        {
            if (float.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out float value))
                return value;

            return null;
        }

        public static int? ParseNullInt(string str)
        {
            if (str != null && Int32.TryParse(str, out int value))
                return value;

            return null;
        }

        public static DateTime ParseDateTime(string str, DateTime defaultValue){
            DateTime dateVal = defaultValue;
            if (str != null && DateTime.TryParse(str, out dateVal))
                return dateVal;

            return defaultValue;
        }

        /// <summary>
        /// Tries the invariant culture first and then the current one, so text in either format is
        /// accepted; the first parse that succeeds wins.
        /// </summary>
        public static DateTime ParseDateTimeInvariant(this string str, DateTime defaultValue)
        {
            DateTime dateVal = defaultValue;
            if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateVal))
                return dateVal;

            else if (DateTime.TryParse(str, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out dateVal))
                return dateVal;

            return defaultValue;
        }

        /// <summary>
        /// Only the invariant culture is tried here, unlike the non-nullable overload above.
        /// </summary>
        public static DateTime? ParseNullableDateTimeInvariant(string str, DateTime? defaultValue = null)
        {
            DateTime dateVal;
            if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateVal))
                return dateVal;


            return defaultValue;
        }
        /// <summary>
        /// Boolean.TryParse ignores case, so " TRUE " gives true, while "1" or "yes" fall back to
        /// defaultValue.
        /// </summary>
        public static bool ParseBooleanInvariant(string? str, bool defaultValue = false)
        {
            bool value = defaultValue;
            if (Boolean.TryParse(str?.Trim(), out value))
                return value;

            return defaultValue;
        }

        public static DateTime? ParseDateTime(string str)
        {
            DateTime dateVal;
            if (str != null && DateTime.TryParse(str, out dateVal))
                return dateVal;

            return null;
        }
        public static DateTime? ParseDateTimeInvariant(this string str)
        {
            DateTime dateVal;
            if (DateTime.TryParse(str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateVal))
                return dateVal;


            return null;
        }

        /// <summary>
        /// Parses with the current culture's default integer style; null or unparseable text
        /// returns defaultValue.
        /// </summary>
        public static int? ParseNullableIntInvariant(string str, int? defaultValue = null)
        {
            int dateVal = 0;
            if (Int32.TryParse(str, out dateVal))
                return dateVal;

            return defaultValue;
        }

        public static int ParseIntInvariant(string str, int defaultValue = 0)
        {
            int value = defaultValue;
            if (Int32.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }

        public static long ParseLongInvariant(string str, long defaultValue = 0)
        {
            long value = defaultValue;
            if (long.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }

        public static decimal ParseDecimalInvariant(string str, decimal defaultValue = 0)
        {
            decimal value = defaultValue;
            if (decimal.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }

        public static decimal? ParseNullableDecimalInvariant(string str, decimal? defaultValue = null)
        {
            decimal value = 0;
            if (Decimal.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value))
                return value;

            return defaultValue;
        }

        public static decimal? ParseNullableDecimal(string str, decimal? defaultValue = null)
        {
            decimal value = 0;
            if (Decimal.TryParse(str, out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// Removes every % and reads the rest as a fraction of 100, so "50%" gives 0.5 and "12.5"
        /// gives 0.125. A failed TryParse leaves multiplier at 0, so bad text gives 0.
        /// </summary>
        public static float ParsePercentage(string? value)
        {
            if (value == null)
            {
                return 0;
            }

            float multiplier = 0;
            float.TryParse(value.Replace("%", "").Trim(), out multiplier);
            return multiplier / 100;
        }

        /// <summary>
        /// Same stripping, but returns the percentage itself truncated to int, so "12.7%" gives 12.
        /// </summary>
        public static int ParseIntPercentage(string? value)
        {
            if (value == null)
            {
                return 0;
            }

            float multiplier = 0;
            float.TryParse(value.Replace("%", "").Trim(), out multiplier);
            return (int)multiplier;
        }

        /// <summary>
        /// True only for whole-number text inside min..max, with both ends inclusive.
        /// </summary>
        public static bool CheckInt(string? value, int min, int max)
        {
            if (value == null)
            {
                return false;
            }

            int intVal = 0;
            if (int.TryParse(value, out intVal))
            {
                if (intVal >= min && intVal <= max)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive; Enum.TryParse also accepts numeric text, including numbers that name
        /// no member.
        /// </summary>
        public static TEnum ParseEnum<TEnum>(string text, TEnum defaultValue) where TEnum : struct
        {
            if (Enum.TryParse<TEnum>(text, true, out TEnum result))
            {
                return result;
            }
            return defaultValue;
        }

        public static TimeSpan ParseTimeSpan(string text, TimeSpan defaultValue)
        {
            if (TimeSpan.TryParse(text, out TimeSpan result))
            {
                return result;
            }
            return defaultValue;
        }

        public static float ParseTimeSpanToSeconds(string text, int weekDays = 7, int dayHours = 24)
        {
            if (double.TryParse(text, out double hours))
            {
                return (int)(hours * 60);
            }

            // Text with a colon is tried as an invariant TimeSpan and returned as whole seconds,
            // so "1:30" gives 5400.
            if (text.Contains(":"))
            {
                if (System.TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out TimeSpan ts))
                {
                    return (int)ts.TotalSeconds;
                }
            }

            // Splits the text into unit words, whitespace runs and numbers. The number group can
            // match empty text, so empty matches are dropped below. Units are told apart by their
            // first letter alone.
            string regExpPattern = @"(?<days>d|day|days|ds)|(?<weeks>w|wk|week|weeks)|(?<minutes>m|min|minute|minutes)|(?<seconds>s|sec|second|seconds|secs|sc|scs)|(?<hours>h|hour|hours|hr|hrs)|(\s+)|(?<number>[0-9]*[\.,]?[0-9]*)";
            Regex r = new Regex(regExpPattern);

            MatchCollection mc = r.Matches(text);
            List<string> matchParts = new List<string>();

            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                if (m.Length > 0)
                {
                    matchParts.Add(m.Value);
                }
            }

            // Reversing the tokens means each unit word is met before the number written in front
            // of it. That unit then applies to the number and stays in force for earlier numbers
            // until another unit word appears.
            matchParts.Reverse();

            // A trailing number with no unit counts as minutes (60 seconds).
            int unit = 60;
            int result = 0;

            foreach (string match in matchParts)
            {
                if (match.StartsWith("d"))
                {
                    unit = 3600 * dayHours;
                }
                else if (match.StartsWith("w"))
                {
                    unit = 3600 * dayHours * weekDays;
                }
                else if (match.StartsWith("h"))
                {
                    unit = 3600;
                }
                else if (match.StartsWith("m"))
                {
                    unit = 60;
                }
                else if (match.StartsWith("s"))
                {
                    unit = 1;
                }
                else
                {
                    // Whitespace tokens also land here and add 0. Example: "1h 30m" reverses to m,
                    // 30, space, h, 1, which gives 30×60 + 1×3600 = 5400.
                    result += (int)(ParseDouble(match, 0) * unit);
                }
            }

            return result;
        }

        /// <summary>
        /// Work-calendar variant in which a day is 8 hours and a week is 5 days, so "1d" gives 480
        /// and "1w" gives 2400.
        /// </summary>
        public static int ParseWorkTimeSpanToMinutes(string? text)
        {
            return ParseTimeSpanToMinutes(text, 5, 8);
        }

        /// <summary>
        /// Minute counterpart of ParseTimeSpanToSeconds with no seconds unit; a bare number is read
        /// as hours, so "1.5" gives 90.
        /// </summary>
        public static int ParseTimeSpanToMinutes(string? text, int weekDays = 5, int dayHours = 24)
        {
            if (double.TryParse(text, out double hours))
            {
                return (int)(hours * 60);
            }

            if (text.Contains(":"))
            {
                if (System.TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out TimeSpan ts))
                {
                    // Total minutes truncated to int, so "1:30" gives 90.
                    return (int)ts.TotalMinutes;
                }
            }

            string regExpPattern = @"(?<days>d|day|days|ds)|(?<weeks>w|wk|week|weeks)|(?<minutes>m|min|minute|minutes)|(?<hours>h|hour|hours|hr|hrs)|(\s+)|(?<number>[0-9]*[\.,]?[0-9]*)";
            Regex r = new Regex(regExpPattern);

            MatchCollection mc = r.Matches(text);
            List<string> matchParts = new List<string>();

            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                if (m.Length > 0)
                {
                    matchParts.Add(m.Value);
                }
            }

            matchParts.Reverse();

            // A trailing number with no unit is read as hours. Example with 24-hour days: "2d 3"
            // reverses to 3, space, d, 2, which gives 3×60 + 2×1440 = 3060.
            int unit = 60;
            int result = 0;

            foreach (string match in matchParts)
            {
                if (match.StartsWith("d"))
                {
                    unit = 60 * dayHours;
                }
                else if (match.StartsWith("w"))
                {
                    unit = 60 * dayHours * weekDays;
                }
                else if (match.StartsWith("h"))
                {
                    unit = 60;
                }
                else if (match.StartsWith("m"))
                {
                    unit = 1;
                }
                else
                {
                    result += (int)(ParseDouble(match, 0) * unit);
                }
            }

            return result;
        }

        /// <summary>
        /// Null or malformed input returns null rather than throwing.
        /// </summary>
        public static Guid? ParseNullableGuid(string? input)
        {
            if (Guid.TryParse(input, out var guid))
            {
                return guid;
            }

            return null;
        }
    }
}
