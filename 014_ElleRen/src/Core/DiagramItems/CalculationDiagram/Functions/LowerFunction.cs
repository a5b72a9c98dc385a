/*
 * Lower-cases an argument's text form with invariant culture rules, so the result does not depend
 * on the machine's current culture. An error argument is returned as is rather than converted to
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class LowerFunction : IFunctionDefinition
    {
        public string Name { get { return "LOWER"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];

            return ArgHelpers.CoerceToString(args[0]).ToLowerInvariant();
        }
    }
}
