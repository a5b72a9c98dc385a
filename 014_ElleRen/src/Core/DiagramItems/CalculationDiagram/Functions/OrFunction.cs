/*
 * Returns true if any argument converts to true, and false if every argument converts to false.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class OrFunction : IFunctionDefinition
    {
        public string Name { get { return "OR"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 255; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args.Length == 0) return new FunctionError("#VALUE!");

            // Arguments are checked left to right and the loop stops at the first true. OR(1, "x")
            // is therefore true, while OR("x", 1) returns the #VALUE! error.
            foreach (object arg in args)
            {
                object error = LogicalFunctionHelpers.CoerceToLogical(arg, out bool value);
                if (error != null) return error;

                if (value) return true;
            }

            return false;
        }
    }
}
