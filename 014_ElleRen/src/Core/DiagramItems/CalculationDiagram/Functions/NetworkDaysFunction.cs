/*
 * Counts working days between two dates, treating Saturday and Sunday as non-working and skipping
 * listed holidays. Execute validates the start date, the end date and the optional holiday list,
 * then reduces the holidays to date-only values in a set. It then hands the ordered range to
 * CountNetworkDays. A reversed range is swapped and its count negated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class NetworkDaysFunction : IFunctionDefinition
    {
        public string Name { get { return "NETWORKDAYS"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 2; } }

        public int MaxArgs { get { return 3; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error = ArgHelpers.GetDateTimeArg(args[0], "start_date", out DateTime startDate);
            if (error != null) return error;

            error = ArgHelpers.GetDateTimeArg(args[1], "end_date", out DateTime endDate);
            if (error != null) return error;

            var holidays = new List<DateTime>();
            if (args.Length > 2)
            {
                error = ArgHelpers.GetDateList(args[2], "holidays", out holidays);
                if (error != null) return error;
            }

            // Taking .Date drops the time of day, so a holiday given with a time still matches the
            // midnight dates the loop produces.
            var holidaySet = new HashSet<DateTime>(holidays.Select(h => h.Date));

            // Handle negative days if start > end
            if (startDate > endDate)
            {
                DateTime temp = endDate;
                endDate = startDate;
                startDate = temp;
                // Swapping lets the loop run forward. A start on Friday and an end on the Monday
                // before it give 5 working days, so the result is -5.
                return (double)(-CountNetworkDays(startDate, endDate, holidaySet)); // Count from end to start is same as negative
            }

            return (double)CountNetworkDays(startDate, endDate, holidaySet);
        }

        /// <summary>
        /// Walks one day at a time with both ends included, so the work grows with the span in
        /// days. A Monday-to-Friday range with no holidays returns 5.
        /// </summary>
        private int CountNetworkDays(DateTime current, DateTime end, HashSet<DateTime> holidays)
        {
            int workDays = 0;
            current = current.Date;
            end = end.Date;

            while (current <= end)
            {
                if (current.DayOfWeek != DayOfWeek.Saturday && current.DayOfWeek != DayOfWeek.Sunday)
                {
                    // Holidays are checked only on weekdays, so a holiday on a weekend is not
                    // subtracted twice.
                    if (!holidays.Contains(current))
                    {
                        workDays++;
                    }
                }
                current = current.AddDays(1);
            }
            return workDays;
        }
    }
}
