/*
 * Computes the median of the numeric arguments, counting booleans as 1 or 0. The first error
 * argument is returned instead of a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MedianFunction : IFunctionDefinition
    {
        public string Name { get { return "MEDIAN"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 255; } } // Standard limit

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            // Collect all double arguments
            object error = MathStatsHelpers.GetDoubleList(args, out List<double> numbers, true);
            if (error != null) return error;

            // When no numbers remain after filtering, the result is #NUM!.
            if (!numbers.Any()) return new FunctionError("#NUM!");

            // Sorting puts the middle values at index count / 2. Sorted 1, 2, 3, 4 takes the even
            // branch and gives (2 + 3) / 2 = 2.5, while 1, 2, 3 returns index 1, which is 2.
            numbers.Sort();
            int count = numbers.Count;
            if (count % 2 == 1)
            {
                return numbers[count / 2];
            }
            else
            {
                return (numbers[(count / 2) - 1] + numbers[count / 2]) / 2.0;
            }
        }
    }
}
