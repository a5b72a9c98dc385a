using System;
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
    }
}
