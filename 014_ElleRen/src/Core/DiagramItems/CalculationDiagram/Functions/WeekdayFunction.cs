/*
 * Returns the day of the week of a date as a number whose range and starting day depend on
 * return_type, mapped from .NET DayOfWeek where Sunday is 0.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class WeekdayFunction : IFunctionDefinition
	{
		public string Name => "WEEKDAY";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 2;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: Serial_number
			object dateResult = DateFunctionHelper.GetDateTimeFromArg(args[0], out var serialDate);
			if (dateResult != null) return dateResult;

			// Arg 1: Return_type (Optional, default 1)
			int returnType = 1;
			if (args.Length == 2)
			{
				// return_type must be a double and is truncated, so 2.9 acts as 2; any other type
				// gives #VALUE!.
				if (args[1] is double d) returnType = (int)d;
				else return new FunctionError("#VALUE!");
			}

			DayOfWeek sysValue = serialDate.DayOfWeek;
			switch (returnType)
			{
				case 1: // 1 (Sunday) - 7 (Saturday)
					return (int)sysValue + 1;

				case 2: // 1 (Monday) - 7 (Sunday)
						// DayOfWeek: Sun=0, Mon=1 ... Sat=6
						// Mon(1)->1 ... Sun(0)->7
						return sysValue == DayOfWeek.Sunday ? 7 : (int)sysValue;

				case 3: // 0 (Monday) - 6 (Sunday)
						// Mon(1)->0 ... Sun(0)->6
						return sysValue == DayOfWeek.Sunday ? 6 : (int)sysValue - 1;

				// Uses the same mapping as type 2.
				case 11: // 1 (Monday) - 7 (Sunday)
						return sysValue == DayOfWeek.Sunday ? 7 : (int)sysValue;

				case 12: // 1 (Tuesday) - 7 (Monday)
						// Example: Wednesday (3) falls through to the last line and gives 2;
						// Monday is moved to 7 and Sunday to 6.
						if (sysValue == DayOfWeek.Monday) return 7;
				if (sysValue == DayOfWeek.Tuesday) return 1;
				if (sysValue == DayOfWeek.Sunday) return 6;
				return (int)sysValue - 1; // Wed(3)->2, ... Sat(6)->5

				// Any return_type other than 1, 2, 3, 11 or 12 gives #NUM!.
				default:
					return new FunctionError("#NUM!");
			}
		}
	}
}
