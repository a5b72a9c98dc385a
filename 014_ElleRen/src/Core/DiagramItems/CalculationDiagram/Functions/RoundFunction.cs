/*
 * Rounds a number to a given number of decimal places, or to tens, hundreds and so on for negative
 * counts. Halves move away from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RoundFunction : IFunctionDefinition
    {
        public string Name { get { return "ROUND"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 2; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            double number;
            object arg = args[0];
            if (arg is double doubleVal)
            {
                number = doubleVal;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            object error = ArgHelpers.GetIntegerArg(args[1], "num_digits", out int digits, true);
            if (error != null) return error;

            // Scaling by 10 to the power of the digit count moves the rounding position to the
            // units, so 1.25 with 1 digit becomes 12.5.
            double multiplier = Math.Pow(10, digits);

            // Excel rounding is "round half away from zero" generally for .5
            // e.g. 2.5 -> 3, -2.5 -> -3
            // Math.Round(x) does banker's rounding (2.5 -> 2).

            if (number >= 0)
            {
                // Adding 0.5 before Floor sends halves up: 12.5 becomes 13 and the result is 1.3.
                return Math.Floor(number * multiplier + 0.5) / multiplier;
            }
            else
            {
                // Subtracting 0.5 before Ceiling mirrors this for negatives: -1.25 scales to
                // -12.5, becomes -13, and the result is -1.3.
                return Math.Ceiling(number * multiplier - 0.5) / multiplier;
            }
        }
    }
}
