/*
 * Finds the 1-based position of one text inside another, ignoring case by ordinal comparison,
 * optionally starting at start_num. Errors in any argument are passed through before coercion, and
 * a miss yields #VALUE!.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SearchFunction : IFunctionDefinition
	{
		public string Name => "SEARCH";

		public IEnumerable<string> Aliases => [];

		public int MinArgs => 2;
		public int MaxArgs => 3;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: find_text
			if (args[0] is FunctionError findTextError) return findTextError;
			string findText = ArgHelpers.CoerceToString(args[0]);

			// Arg 1: within_text
			if (args[1] is FunctionError withinTextError) return withinTextError;
			string withinText = ArgHelpers.CoerceToString(args[1]);

			int startNum = 1; // 1-based
			if (args.Length > 2)
			{
				if (args[2] is FunctionError startNumError) return startNumError;
				object intArgResult = ArgHelpers.GetIntegerArg(args[2], "start_num", out startNum, true);
				if (intArgResult != null) return intArgResult;
				if (startNum <= 0) return new FunctionError("#VALUE!");
			}

			// Example: an empty find_text with start 10 in "abc" returns 4, one past the end.
			if (string.IsNullOrEmpty(findText))
			{
				// Excel SEARCH with empty find_text returns start_num
				return (double)Math.Min(startNum, withinText.Length + 1);
			}

			if (startNum > withinText.Length && !string.IsNullOrEmpty(findText)) return new FunctionError("#VALUE!");

			// Characters such as ? and * are matched literally. Example: "A" in "abcabc" from
			// start 2 scans from index 1, finds index 3 and returns 4.
			int index = withinText.IndexOf(findText, startNum - 1, StringComparison.OrdinalIgnoreCase);
			if (index == -1) return new FunctionError("#VALUE!");
			return (double)(index + 1);
		}
	}
}
