/*
 * Maps the argument's runtime type to a numeric code: 1 for double or null, 2 for text, 4 for
 * boolean, 16 for error and 64 for array; any other type, such as int or DateTime, gives #VALUE!.
 */
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TypeFunction : IFunctionDefinition
	{
		public string Name => "TYPE";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			object val = args[0];
			if (val is double) return 1.0;
			if (val is string) return 2.0;
			if (val is bool) return 4.0;
			if (val is FunctionError) return 16.0;
			if (val is object[]) return 64.0;

			if (val == null) return 1.0; // Treat as Number (0)

			return new FunctionError("#VALUE!");
		}
	}
}
