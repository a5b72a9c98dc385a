/*
 * Returns the double constant Math.PI, about 3.14159. It takes no arguments, and the result does
 * not depend on the engine or the calling cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class PiFunction : IFunctionDefinition
    {
        public string Name { get { return "PI"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 0; } }

        public int MaxArgs { get { return 0; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            return Math.PI;
        }
    }
}
