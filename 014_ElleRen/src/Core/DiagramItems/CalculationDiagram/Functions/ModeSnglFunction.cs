using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ModeSnglFunction : IFunctionDefinition
    {
        public string Name { get { return "MODE.SNGL"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "MODE" }; } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 255; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            // Booleans are counted as 1 or 0. Empty numeric input gives #N/A.
            object error = MathStatsHelpers.GetDoubleList(args, out List<double> numbers, true);
            if (error != null) return error;

            if (!numbers.Any()) return new FunctionError("#N/A");

            var groups = numbers.GroupBy(n => n);
            if (!groups.Any()) return new FunctionError("#N/A");

            int maxCount = groups.Max(g => g.Count());

            // Excel MODE.SNGL returns #N/A if the maximum frequency is 1 (indicating no duplicates/mode).
            // Exception: Single value data (1 item) returns that value.
            if (maxCount == 1 && numbers.Count > 1 && numbers.Distinct().Count() == numbers.Count)
            {
                return new FunctionError("#N/A");
            }

            // Return the value with the highest frequency (first occurrence if tied)
            return groups.First(g => g.Count() == maxCount).Key;
        }
    }
}
