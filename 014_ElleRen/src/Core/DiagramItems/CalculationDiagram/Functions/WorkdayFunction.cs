/*
 * Implements WORKDAY by stepping from a start date one calendar day at a time and counting only
 * days that are not Saturday, not Sunday and not in the optional holiday list, until the requested
 * number of working days has been counted. The result is returned as an OLE Automation date
 * serial. ArgHelpers checks each argument, and any error object it produces is returned as the
 * function's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    /// <summary>
    /// Calculates the workday by adding working days to a date.
    /// </summary>
    public class WorkdayFunction : IFunctionDefinition
    {
        public string Name => "WORKDAY";
        public IEnumerable<string> Aliases => Enumerable.Empty<string>();
        public int MinArgs => 2;
        public int MaxArgs => 3; // start_date, days, [holidays]

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error;
            error = ArgHelpers.GetDateTimeArg(args[0], "start_date", out DateTime startDate);
            if (error != null) return error;

            error = ArgHelpers.GetIntegerArg(args[1], "days", out int days, true);
            if (error != null) return error;

            // Stays empty when no third argument is given, so only weekends are skipped.
            var holidays = new List<DateTime>();
            if (args.Length > 2)
            {
                error = ArgHelpers.GetDateList(args[2], "holidays", out holidays);
                if (error != null) return error;
            }

            // Time parts are dropped so that holidays match by calendar date.
            var holidaySet = new HashSet<DateTime>(holidays.Select(h => h.Date));

            DateTime endDate = startDate.Date;
            // The sign of days sets the direction: from a Friday with days 1, Saturday and Sunday
            // are skipped and Monday is counted, while from a Monday with days -1 the result is
            // the previous Friday.
            int step = days >= 0 ? 1 : -1;
            int remainingDays = Math.Abs(days);

            // The start date itself is never counted.
            while (remainingDays > 0)
            {
                endDate = endDate.AddDays(step);
                if (endDate.DayOfWeek != DayOfWeek.Saturday && endDate.DayOfWeek != DayOfWeek.Sunday && !holidaySet.Contains(endDate.Date))
                {
                    remainingDays--;
                }
            }

            // If days is 0, return the start date if it is a workday, otherwise the next workday.
            if (days == 0)
            {
                var checkDate = startDate.Date;
                // With days 0 the loop above never runs, so a workday start returns itself, while
                // a weekend or holiday start moves forward, for example Saturday to Monday.
                while (checkDate.DayOfWeek == DayOfWeek.Saturday || checkDate.DayOfWeek == DayOfWeek.Sunday || holidaySet.Contains(checkDate.Date))
                {
                    if (startDate.Date.DayOfWeek == DayOfWeek.Saturday || startDate.Date.DayOfWeek == DayOfWeek.Sunday || holidaySet.Contains(startDate.Date))
                    {
                        // find next valid
                        var nextDate = startDate.Date;
                        while (nextDate.DayOfWeek == DayOfWeek.Saturday || nextDate.DayOfWeek == DayOfWeek.Sunday || holidaySet.Contains(nextDate))
                        {
                            nextDate = nextDate.AddDays(1);
                        }
                        return nextDate.ToOADate();
                    }
                    return startDate.Date.ToOADate();
                }
            }

            // ToOADate turns the date into a serial day number.
            return endDate.ToOADate();
        }
    }
}
