/*
 * Strips leading and trailing whitespace from the argument; null gives an empty string, errors
 * pass through, and other values are trimmed after ToString. Inner runs of spaces are kept.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TrimFunction : IFunctionDefinition
	{
		public string Name => "TRIM";
		public IEnumerable<string> Aliases => null;
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			if (args[0] == null) return "";
			if (args[0] is string str) return str.Trim();
			if (args[0] is FunctionError fe) return fe;
			return args[0].ToString().Trim();
		}
	}
}
