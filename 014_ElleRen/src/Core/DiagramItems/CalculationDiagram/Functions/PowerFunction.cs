/*
 * Raises a number to a power, accepting only numeric arguments. Undefined or out-of-range results
 * become #NUM! instead of NaN or infinity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class PowerFunction : IFunctionDefinition
    {
        public string Name { get { return "POWER"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 2; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            double numberVal;
            object arg = args[0];
            // Text and booleans are not converted here; anything other than a double gives
            // #VALUE!.
            if (arg is double dN)
            {
                numberVal = dN;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            double powerVal;
            arg = args[1];
            if (arg is double dP)
            {
                powerVal = dP;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            // Handle special cases to match Excel
            if (numberVal == 0 && powerVal == 0) return new FunctionError("#NUM!"); // 0^0 is undefined
            // A negative base needs a whole exponent, so POWER(-8, 2) gives 64 while POWER(-8,
            // 0.5) gives #NUM!.
            if (numberVal < 0 && powerVal != Math.Floor(powerVal)) return new FunctionError("#NUM!"); // Complex number

            // A result too large for a double, such as 10 to the power 400, comes back as infinity
            // and the next check turns it into #NUM!.
            double result = Math.Pow(numberVal, powerVal);

            // Check for overflow (infinity)
            if (double.IsNaN(result) || double.IsInfinity(result)) return new FunctionError("#NUM!");

            return result;
        }
    }
}
