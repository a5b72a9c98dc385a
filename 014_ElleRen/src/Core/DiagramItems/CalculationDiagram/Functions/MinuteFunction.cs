/*
 * Returns the minute (0 to 59) of a date converted from the single argument, passing on any
 * conversion error. The minute is returned as an int rather than a double.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MinuteFunction : IFunctionDefinition
    {
        public string Name { get { return "MINUTE"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error = DateFunctionHelper.GetDateTimeFromArg(args[0], out DateTime date);
            if (error != null) return error;

            return date.Minute;
        }
    }
}
