/*
 * Counts the characters in an argument's text form and returns the count as a double, so LEN and
 * its alias LENGTH give the same numeric type as the math functions. An error argument is returned
 * as is.
 */
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class LenFunction : IFunctionDefinition
    {
        public string Name { get { return "LEN"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "LENGTH" }; } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];

            return (double)ArgHelpers.CoerceToString(args[0]).Length;
        }
    }
}
