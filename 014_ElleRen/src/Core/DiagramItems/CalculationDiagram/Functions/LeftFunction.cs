/*
 * Returns the first characters of an argument's text form, or one character when the count is
 * omitted. An error in either argument is passed through unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class LeftFunction : IFunctionDefinition
    {
        public string Name { get { return "LEFT"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];

            string text = ArgHelpers.CoerceToString(args[0]);
            // The default count of 1 applies when the optional second argument is absent.
            int count = 1;

            if (args.Length > 1)
            {
                if (args[1] is FunctionError) return args[1];

                object error = ArgHelpers.GetIntegerArg(args[1], "num_chars", out count, true);
                if (error != null) return error;

                if (count < 0) return new FunctionError("#VALUE!");
            }

            if (count == 0) return "";
            // A count at or beyond the text length returns the whole text, so Substring is never
            // asked for too many characters; LEFT("hello", 2) reaches the last line and gives
            // "he".
            if (count >= text.Length) return text;

            return text.Substring(0, count);
        }
    }
}
