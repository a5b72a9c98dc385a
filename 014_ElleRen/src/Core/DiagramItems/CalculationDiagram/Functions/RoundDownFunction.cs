/*
 * Truncates a number toward zero at a given number of decimal places. The scale factor is 10 to
 * the power of the digit count.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RoundDownFunction : IFunctionDefinition
    {
        public string Name { get { return "ROUNDDOWN"; } }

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

            object error = ArgHelpers.GetIntegerArg(args[1], "num_digits", out int digits, true);
            if (error != null) return error;

            // Negative digit counts scale down, so ROUNDDOWN(1234, -1) computes floor(123.4) = 123
            // and returns 1230.
            double multiplier = Math.Pow(10, digits);

            if (number == 0) return 0.0;

            // Floor for positives and Ceiling for negatives both move toward zero. With 2 digits,
            // 3.789 gives 3.78 and -3.789 gives -3.78.
            if (number > 0)
            {
                return Math.Floor(number * multiplier) / multiplier;
            }
            else
            {
                return Math.Ceiling(number * multiplier) / multiplier;
            }
        }
    }
}
