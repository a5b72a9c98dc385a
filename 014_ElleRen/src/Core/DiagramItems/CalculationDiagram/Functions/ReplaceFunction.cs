using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ReplaceFunction : IFunctionDefinition
    {
        public string Name { get { return "REPLACE"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 4; } }

        public int MaxArgs { get { return 4; } }

        /// <summary>
        /// Both integer arguments are validated before the bounds check, so a non-integer num_chars
        /// reports its own error first.
        /// </summary>
        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];
            string oldText = ArgHelpers.CoerceToString(args[0]);

            if (args[1] is FunctionError) return args[1];
            object error1 = ArgHelpers.GetIntegerArg(args[1], "start_num", out int startNum, true);
            if (error1 != null) return error1;

            if (args[2] is FunctionError) return args[2];
            object error2 = ArgHelpers.GetIntegerArg(args[2], "num_chars", out int numChars, true);
            if (error2 != null) return error2;

            if (args[3] is FunctionError) return args[3];
            string newText = ArgHelpers.CoerceToString(args[3]);

            if (startNum <= 0 || numChars < 0) return new FunctionError("#VALUE!");

            // Excel logic:
            // If start_num > len(old_text), result is old_text + new_text
            // Existing chars at start_num..len are replaced.

            int startZeroBased = startNum - 1;
            // A start beyond the text appends: REPLACE("abc", 10, 2, "x") gives "abcx". A start
            // just past the end, 4 here, falls through and also appends.
            if (startZeroBased > oldText.Length)
            {
                return oldText + newText;
            }

            // Ensure offset is at least 0 (if startNum <= 0 which we checked, but just in case)
            if (startZeroBased < 0) startZeroBased = 0;

            // Construct new string
            StringBuilder sb = new StringBuilder();

            // Part 1: Prefix (0 to startNum-1), clamped to length
            sb.Append(oldText.Substring(0, Math.Min(startZeroBased, oldText.Length)));

            // Part 2: New text
            sb.Append(newText);

            // Part 3: Suffix (startNum + numChars to end)
            if (startZeroBased + numChars < oldText.Length)
            {
                sb.Append(oldText.Substring(startZeroBased + numChars));
            }

            return sb.ToString();
        }
    }
}
