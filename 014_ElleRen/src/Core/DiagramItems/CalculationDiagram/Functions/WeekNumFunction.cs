/*
 * Returns the week number of a date from the invariant calendar's GetWeekOfYear, with return_type
 * choosing the first day of the week and the rule for week 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class WeekNumFunction : IFunctionDefinition
	{
		public string Name => "WEEKNUM";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 2;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: Serial_number
			object dateResult = ArgHelpers.GetDateTimeArg(args[0], "serial_number", out var serialDate);
			if (dateResult != null) return dateResult;

			// Arg 1: Return_type (Optional, default 1)
			int returnType = 1;
			if (args.Length > 1)
			{
				// Unlike WEEKDAY, return_type is read through ArgHelpers.GetIntegerArg, so its
				// errors come from that helper.
				object typeResult = ArgHelpers.GetIntegerArg(args[1], "return_type", out returnType, false);
				if (typeResult != null) return typeResult;
			}

			// .NET INVARIANT CALENDAR URL: https://learn.microsoft.com/en-us/dotnet/api/system.globalization.calendar.getweekofyear
			var cal = CultureInfo.InvariantCulture.Calendar;

			DayOfWeek firstDay;
			CalendarWeekRule rule;

			// Types 12 to 16 start on Tuesday through Saturday; every case except 21 uses
			// FirstDay, where week 1 is the week holding January 1.
			switch (returnType)
			{
				case 1: // Sun-Sat, Week 1 contains Jan 1
				case 17:
					firstDay = DayOfWeek.Sunday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 2: // Mon-Sun, Week 1 contains Jan 1
				case 11:
					firstDay = DayOfWeek.Monday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 12: // Tue-Mon, Week 1 contains Jan 1
					firstDay = DayOfWeek.Tuesday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 13: // Wed-Tue
					firstDay = DayOfWeek.Wednesday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 14: // Thu-Wed
					firstDay = DayOfWeek.Thursday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 15: // Fri-Thu
					firstDay = DayOfWeek.Friday;
					rule = CalendarWeekRule.FirstDay;
					break;
				case 16: // Sat-Fri
					firstDay = DayOfWeek.Saturday;
					rule = CalendarWeekRule.FirstDay;
					break;

				// Starts weeks on Monday with FirstFourDayWeek, so week 1 is the first week that
				// has four or more days in the new year.
				case 21: // ISO 8601
					firstDay = DayOfWeek.Monday;
					rule = CalendarWeekRule.FirstFourDayWeek;
					break;

				// Any other return_type, including 3, gives #NUM!.
				default:
					return new FunctionError("#NUM!");
			}

			// Example: with type 1, if January 1 is a Saturday it is week 1, and Sunday January 2
			// starts week 2.
			return (double)cal.GetWeekOfYear(serialDate, rule, firstDay);
		}
	}
}
