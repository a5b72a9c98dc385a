/*
 * Adds every double, int and long argument and returns the total as a double, stopping at the
 * first FunctionError; any other value, including text, booleans, null and arrays, is skipped.
 */
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SumFunction : IFunctionDefinition
	{
		public string Name => "SUM";
		public IEnumerable<string> Aliases => [ "TOTAL" ];
		public int MinArgs => 1;
		public int MaxArgs => int.MaxValue;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			double sum = 0;
			foreach (var arg in args)
			{
	if (arg is double doubleArg)
	{
		sum += doubleArg;
	}
	else if (arg is int intArg)
	{
		sum += intArg;
	}
	else if (arg is long longArg)
	{
		sum += longArg;
	}
	else if (arg is FunctionError fe)
	{
		return fe;
	}
			}
			return sum;
		}
	}
}
