/*
 * Rounds a number away from zero at a given number of decimal places. The scale factor is 10 to
 * the power of the digit count.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RoundUpFunction : IFunctionDefinition
    {
        public string Name { get { return "ROUNDUP"; } }

        public IEnumerable<string> Aliases { get { return Array.Empty<string>(); } }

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

            // Converting and validating the digit count is left to GetIntegerArg; any error it
            // reports is returned directly.
            object error = ArgHelpers.GetIntegerArg(args[1], "num_digits", out int digits, true);
            if (error != null) return error;

            double multiplier = Math.Pow(10, digits);

            if (number == 0) return 0.0;

            if (number > 0)
            {
                // Ceiling for positives and Floor for negatives both move away from zero. With 1
                // digit, 3.21 scales to 32.1 and gives 3.3, and -3.21 gives -3.3.
                return Math.Ceiling(number * multiplier) / multiplier;
            }
            else
            {
                return Math.Floor(number * multiplier) / multiplier;
            }
        }
    }
}
