using System;
using System.Collections.Generic;
using System.Globalization;

namespace GarreTix.Common.Utils
{
    /// <summary>Weeks as a culture counts them (its first day of the week and its first-week rule).</summary>
    public static class DateUtils
    {
        /// <summary>The first day of the given week of the year.</summary>
        public static DateTime FirstDateOfWeek(int year, int weekOfYear, CultureInfo culture)
        {
            var format = culture.DateTimeFormat;
            var januaryFirst = new DateTime(year, 1, 1);
            int offset = ((int)januaryFirst.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7;
            var firstWeekStart = januaryFirst.AddDays(-offset);
            // When 1 January falls in the last week of the year before, week 1 starts a week later.
            if (culture.Calendar.GetWeekOfYear(januaryFirst, format.CalendarWeekRule, format.FirstDayOfWeek) != 1)
                firstWeekStart = firstWeekStart.AddDays(7);
            return firstWeekStart.AddDays((weekOfYear - 1) * 7);
        }

        /// <summary>The last day of the week that starts on the given date.</summary>
        public static DateTime LastDateOfWeek(DateTime firstDateOfWeek, CultureInfo culture) => firstDateOfWeek.Date.AddDays(6);

        /// <summary>
        /// Work minutes as Parsers.ParseWorkTimeSpanToMinutes reads them back, a day being 8 hours
        /// and a week 5 days; for example 2430 gives "1w 30m" and 0 gives "0m".
        /// </summary>
        public static string WorkMinutesToString(int minutes)
        {
            var parts = new List<string>();
            foreach (var (unit, size) in new[] { ("w", 5 * 8 * 60), ("d", 8 * 60), ("h", 60), ("m", 1) })
            {
                if (minutes >= size)
                {
                    parts.Add(minutes / size + unit);
                    minutes %= size;
                }
            }
            return parts.Count == 0 ? "0m" : string.Join(" ", parts);
        }
    }
}
