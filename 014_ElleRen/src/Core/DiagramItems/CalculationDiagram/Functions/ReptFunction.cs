/*
 * Repeats an argument's text a given number of times. Negative counts and results longer than
 * 32767 characters are rejected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ReptFunction : IFunctionDefinition
    {
        public string Name { get { return "REPT"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "REPEAT" }; } }

        public int MinArgs { get { return 2; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];
            string text = ArgHelpers.CoerceToString(args[0]);

            if (args[1] is FunctionError) return args[1];
            object error = ArgHelpers.GetIntegerArg(args[1], "number_times", out int times, true);
            if (error != null) return error;

            if (times < 0) return new FunctionError("#VALUE!");
            // A count of 0 returns empty text before the size check and the builder.
            if (times == 0) return "";

            // Prevent memory exhaustion; 32767 is the Excel result limit
            if ((long)text.Length * times > 32767 && !string.IsNullOrEmpty(text)) return new FunctionError("#VALUE!");

            // For non-empty text the check above caps text.Length * times at 32767, so the
            // capacity cannot overflow. "ab" repeated 20000 times would be 40000 characters and is
            // already rejected.
            StringBuilder sb = new StringBuilder(text.Length * times);
            for (int i = 0; i < times; i++)
            {
                sb.Append(text);
            }

            if (sb.Length > 32767 && !string.IsNullOrEmpty(text)) return new FunctionError("#VALUE!");

            return sb.ToString();
        }
    }
}
