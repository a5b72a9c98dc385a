/*
 * Returns the k-th smallest number from an array or a single number, turning an array into numbers
 * through MathStatsHelpers.GetDoubleList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SmallFunction : IFunctionDefinition
	{
		public string Name => "SMALL";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 2;
		public int MaxArgs => 2;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: array
			List<double> values;
	if (args[0] is object[] arrayArg)
	{
		object errorResult = MathStatsHelpers.GetDoubleList(arrayArg, out values);
		if (errorResult != null) return errorResult;
	} else if (args[0] is double doubleVal)
	{
		values = [ doubleVal ];
	} else
	{
		if (args[0] is FunctionError functionError) return functionError;
		return new FunctionError("#VALUE!");
	}

	// An empty list has no k-th value.
	if (!values.Any()) return new FunctionError("#NUM!");

	// Arg 1: k
	object kResult = ArgHelpers.GetIntegerArg(args[1], "k", out int k, true);
	if (kResult != null) return kResult;

	// k must lie in 1..Count; it is read after the list, so an array error is reported first.
	if (k <= 0 || k > values.Count) return new FunctionError("#NUM!");

	// An ascending sort makes index k-1 the answer, e.g. {5,1,3} with k=2 sorts to {1,3,5} and
	// returns 3.
	values.Sort();
	return values[k - 1];
		}
	}
}
