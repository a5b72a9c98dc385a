/*
 * Returns the month number of a date taken from the single argument. Serial numbers from 0 up to
 * but not including 1 are handled as a special case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MonthFunction : IFunctionDefinition
    {
        public string Name { get { return "MONTH"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error = DateFunctionHelper.GetDateTimeFromArg(args[0], out DateTime date);
            if (error != null)
            {
                object arg = args[0];
                // A conversion error is kept only when the argument is not a number in [0, 1).
                if (!(arg is double d && d >= 0 && d < 1)) return error;
            }

            {
                object arg = args[0];
                // Numbers in [0, 1) return 1 whether or not conversion succeeded, so 0.5 gives 1.
                if (arg is double d && d >= 0 && d < 1) return 1;
            }

            return date.Month;
        }
    }
}
