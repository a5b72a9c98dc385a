/*
 * Negates the single argument after the shared logical conversion. NOT(0) is true, NOT("FALSE") is
 * true, and text that cannot be parsed gives #VALUE!.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class NotFunction : IFunctionDefinition
    {
        public string Name { get { return "NOT"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error = LogicalFunctionHelpers.CoerceToLogical(args[0], out bool value);
            if (error != null) return error;

            return !value;
        }
    }
}
