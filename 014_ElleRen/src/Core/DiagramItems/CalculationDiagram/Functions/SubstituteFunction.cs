/*
 * Replaces occurrences of old_text in text with new_text, either all of them or only the
 * instance_num-th, using case-sensitive ordinal matching. Errors in any argument are returned as
 * they are, and the text arguments are coerced with ArgHelpers.CoerceToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SubstituteFunction : IFunctionDefinition
	{
		public string Name => "SUBSTITUTE";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 3;
		public int MaxArgs => 4;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			// Arg 0: text
			if (args[0] is FunctionError textError) return textError;
			string text = ArgHelpers.CoerceToString(args[0]);

			// Arg 1: old_text
			if (args[1] is FunctionError oldTextError) return oldTextError;
			string oldText = ArgHelpers.CoerceToString(args[1]);

			// Arg 2: new_text
			if (args[2] is FunctionError newTextError) return newTextError;
			string newText = ArgHelpers.CoerceToString(args[2]);

			// Excel treats empty old_text as no-op
			if (string.IsNullOrEmpty(oldText)) return text;

			// Arg 3: instance_num (optional)
			int instanceNum = 0;
			bool replaceAll = true;
			// Empty old_text has already returned, so in that case instance_num is never read or
			// validated.
			if (args.Length > 3)
			{
				if (args[3] is FunctionError instanceError) return instanceError;
				object instanceArgResult = ArgHelpers.GetIntegerArg(args[3], "instance_num", out instanceNum, true);
				if (instanceArgResult != null) return instanceArgResult;
				if (instanceNum <= 0) return new FunctionError("#VALUE!");
				replaceAll = false;
			}

			if (replaceAll)
			{
				var result = new StringBuilder();
				int pos = 0;
				int idx;
				// Matches do not overlap: "aaa" with old "aa" and new "b" matches at 0, resumes at
				// 2, finds nothing more and gives "ba".
				while ((idx = text.IndexOf(oldText, pos, StringComparison.Ordinal)) != -1)
				{
					result.Append(text.Substring(pos, idx - pos));
					result.Append(newText);
					pos = idx + oldText.Length;
				}
				result.Append(text.Substring(pos));
				return result.ToString();
			}
			else
			{
				// Replace only the nth instance
				int nthPos = 0;
				int found = 0;
				while (nthPos < text.Length)
				{
					int idx = text.IndexOf(oldText, nthPos, StringComparison.Ordinal);
					if (idx == -1) break;
					found++;
					// Example: "a-b-c" with "-" and instance 2 finds index 1, then index 3, and
					// returns "a-b" plus new_text plus "c".
					if (found == instanceNum)
					{
						return text.Substring(0, idx) + newText + text.Substring(idx + oldText.Length);
					}
					nthPos = idx + oldText.Length;
				}
				return text; // instance not found - return original
			}
		}
	}
}
