/*
 * Numeric helpers. One gathers the numeric arguments into a list and stops at the first error
 * argument; the other sums the squared deviations from a given mean.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    internal static class MathStatsHelpers
    {
        public static object GetDoubleList(object[] args, out List<double> numbers, bool includeBooleansAsNumbers = false)
        {
            numbers = new List<double>();
            foreach (object arg in args)
            {
                // Strings, nulls and any other types are skipped without error. Booleans count as
                // 1 or 0 only when the flag is set.
                if (arg is double d)
                {
                    numbers.Add(d);
                }
                else if (includeBooleansAsNumbers && arg is bool b)
                {
                    numbers.Add(b ? 1 : 0);
                }
                else if (arg is FunctionError fe)
                {
                    // Propagate errors from arguments
                    return fe;
                }
            }
            return null; // No error
        }

        // Calculates sum of squares of differences from the mean
        internal static double SumOfSquares(IEnumerable<double> data, double mean)
        {
            // For data 1 and 3 with mean 2 this gives 1 + 1 = 2.
            return data.Sum(x => (x - mean) * (x - mean));
        }
    }
}
