/*
 * Multiplies all numeric arguments, counting booleans as 1 or 0 and ignoring text. If an error
 * argument is present, the first one is returned instead.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ProductFunction : IFunctionDefinition
    {
        public string Name { get { return "PRODUCT"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 0; } }

        public int MaxArgs { get { return 255; } } // Arbitrary high limit

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error = MathStatsHelpers.GetDoubleList(args, out List<double> numbers, true);
            if (error != null) return error;

            // No numbers found returns 0
            if (!numbers.Any()) return 0.0;

            // Starting at 1 leaves a single number unchanged. Arguments 2, 3 and TRUE give 2 × 3 ×
            // 1 = 6.
            double product = 1;
            foreach (double d in numbers)
            {
                product *= d;
            }

            return product;
        }
    }
}
