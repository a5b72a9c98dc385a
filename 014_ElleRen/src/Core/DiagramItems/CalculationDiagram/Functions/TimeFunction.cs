using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TimeFunction : IFunctionDefinition
	{
		public string Name => "TIME";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 3;
		public int MaxArgs => 3;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: hour
			// Arg 1: minute
			// Arg 2: second

			int hour, minute, second;

			if (args[0] is not double d1 || args[1] is not double d2 || args[2] is not double d3)
			{
				return new FunctionError("#VALUE!");
			}

			hour = (int)d1;
			minute = (int)d2;
			second = (int)d3;

			if (hour < 0 || minute < 0 || second < 0)
			{
				return new FunctionError("#NUM!");
			}

			// Total seconds
			double totalSeconds = hour * 3600 + minute * 60 + second;
			// Handle overflow wrapping (Excel wraps hours > 23, but time is cyclic 24h)
			// Fraction of day
			
			double seconds = 24.0 * 60.0 * 60.0;
			double fractionOfDay = (totalSeconds % seconds) / seconds;

			// TIME returns a serial number between 0 and 0.99999999.
			if (fractionOfDay == 1.0) fractionOfDay = 0.0;

			return fractionOfDay;
		}
	}
}
