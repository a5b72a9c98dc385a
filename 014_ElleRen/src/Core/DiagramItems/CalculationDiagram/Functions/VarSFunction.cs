/*
 * Computes the sample variance of numbers gathered from all arguments by
 * MathStatsHelpers.GetDoubleList, and also answers to VAR.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class VarSFunction : IFunctionDefinition
	{
		public string Name => "VAR.S";
		public IEnumerable<string> Aliases => [ "VAR" ];
		public int MinArgs => 1;
		public int MaxArgs => 255;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			object errorResult = MathStatsHelpers.GetDoubleList(args, out var values);
			if (errorResult != null) return errorResult;

			// The n-1 divisor needs at least two values, so a single value gives #DIV/0! instead
			// of dividing by zero.
			if (values.Count < 2) return new FunctionError("#DIV/0!");

			double average = values.Average();
			return MathStatsHelpers.SumOfSquares(values, average) / (values.Count - 1);
		}
	}
}
