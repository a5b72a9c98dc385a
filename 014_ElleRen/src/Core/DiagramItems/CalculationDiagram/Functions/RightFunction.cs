/*
 * Returns the last characters of an argument's text form, or one character when the count is
 * omitted. An error in either argument is passed through.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RightFunction : IFunctionDefinition
    {
        public string Name { get { return "RIGHT"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];

            string text = ArgHelpers.CoerceToString(args[0]);
            int count = 1;

            if (args.Length > 1)
            {
                if (args[1] is FunctionError) return args[1];

                object error = ArgHelpers.GetIntegerArg(args[1], "num_chars", out count, true);
                if (error != null) return error;

                if (count < 0) return new FunctionError("#VALUE!");
            }

            if (count == 0) return "";
            // A count covering the whole text returns the text unchanged, so Substring never gets
            // a negative start.
            if (count >= text.Length) return text;

            // RIGHT("hello", 3) starts at index 5 - 3 = 2 and returns "llo".
            return text.Substring(text.Length - count);
        }
    }
}
