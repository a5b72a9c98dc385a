/*
 * Returns the seconds component (0 to 59) of a date argument converted by DateFunctionHelper; any
 * non-null result from that helper is an error and is returned unchanged.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SecondFunction : IFunctionDefinition
	{
		public string Name => "SECOND";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: serial_number
			object dateResult = DateFunctionHelper.GetDateTimeFromArg(args[0], out DateTime serialDate);
			if (dateResult != null) return dateResult;

			return serialDate.Second;
		}
	}
}
