using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    /// <summary>
    /// True when an odd number of the arguments are true; the first argument that is not a
    /// logical value gives its error.
    /// </summary>
    public class XorFunction : IFunctionDefinition
    {
        public string Name { get { return "XOR"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 255; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args.Length == 0) return new FunctionError("#VALUE!");

            bool result = false;
            foreach (object arg in args)
            {
                object error = LogicalFunctionHelpers.CoerceToLogical(arg, out bool value);
                if (error != null) return error;

                result ^= value;
            }

            return result;
        }
    }
}
