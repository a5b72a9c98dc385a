/*
 * Extracts characters from an argument's text form using a 1-based start position and a length.
 * The arguments are checked for errors in order, so the first error wins.
 */
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MidFunction : IFunctionDefinition
    {
        public string Name { get { return "MID"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "SUBSTRING" }; } }

        public int MinArgs { get { return 3; } }

        public int MaxArgs { get { return 3; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];
            string text = ArgHelpers.CoerceToString(args[0]);

            if (args[1] is FunctionError) return args[1];
            object error1 = ArgHelpers.GetIntegerArg(args[1], "start_num", out int startNum, true);
            if (error1 != null) return error1;

            if (args[2] is FunctionError) return args[2];
            object error2 = ArgHelpers.GetIntegerArg(args[2], "num_chars", out int numChars, true);
            if (error2 != null) return error2;

            // A start below 1 or a negative length is rejected. A length of 0 falls through and
            // yields an empty string.
            if (startNum <= 0 || numChars < 0) return new FunctionError("#VALUE!");

            // A start past the end yields empty text rather than an exception.
            if (startNum > text.Length) return "";

            // Excel is 1-indexed, .NET is 0-indexed
            int startIndex = startNum - 1;

            // Clamp length
            if (startIndex + numChars > text.Length)
            {
                // A length that reaches past the end returns everything from the start index on,
                // so MID("abc", 2, 10) gives "bc".
                return text.Substring(startIndex);
            }

            // MID("abcdef", 3, 2) uses start index 2 and returns "cd".
            return text.Substring(startIndex, numChars);
        }
    }
}
