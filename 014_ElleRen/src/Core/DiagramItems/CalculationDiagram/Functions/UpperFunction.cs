/*
 * Converts the argument to upper case with invariant culture rules after string coercion, so the
 * result does not depend on the current culture; errors are returned unchanged.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class UpperFunction : IFunctionDefinition
	{
		public string Name => "UPPER";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			if (args[0] is FunctionError fe) return fe;
			string text = ArgHelpers.CoerceToString(args[0]);
			return text.ToUpperInvariant();
		}
	}
}
