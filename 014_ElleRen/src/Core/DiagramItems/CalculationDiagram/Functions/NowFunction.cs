/*
 * Returns the current local date and time as a DateTime, read again on every evaluation. It takes
 * no arguments and ignores the engine and the calling cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class NowFunction : IFunctionDefinition
    {
        public string Name { get { return "NOW"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 0; } }

        public int MaxArgs { get { return 0; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            return DateTime.Now;
        }
    }
}
