/*
 * Cuts a number toward zero at num_digits decimal places, defaulting to zero digits.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TruncFunction : IFunctionDefinition
	{
		public string Name => "TRUNC";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 2;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			if (args[0] is not double number) return new FunctionError("#VALUE!");

			int digits = 0;
			if (args.Length > 1)
			{
				object errorResult = ArgHelpers.GetIntegerArg(args[1], "num_digits", out digits, true);
				if (errorResult != null) return errorResult;
			}

			if (digits == 0)
			{
				return Math.Truncate(number);
			}

			// Scales, truncates and scales back: 3.149 with 2 digits gives 314.9, then 314, then
			// 3.14, while -1 digits turns 1234 into 1230.
			double power = Math.Pow(10, digits);
			return Math.Truncate(number * power) / power;
		}
	}
}
