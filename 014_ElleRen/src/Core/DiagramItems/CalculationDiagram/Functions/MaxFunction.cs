/*
 * Returns the largest numeric argument and ignores non-numeric ones. It stops at the first error
 * argument and returns that error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MaxFunction : IFunctionDefinition
    {
        public string Name { get { return "MAX"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return int.MaxValue; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            // The starting 0 is replaced by the first number, so all-negative inputs such as -5
            // and -2 give -2 rather than 0.
            double max = 0;
            bool foundNumber = false;

            foreach (object arg in args)
            {
                if (arg is double d)
                {
                    if (!foundNumber)
                    {
                        max = d;
                        foundNumber = true;
                    }
                    else
                    {
                        max = Math.Max(max, d);
                    }
                }
                else if (arg is FunctionError fe)
                {
                    return fe;
                }
                // Ignore strings and booleans per Excel normal behavior
            }

            // When no argument is a number, for example when all are text, the result is 0.
            return foundNumber ? max : 0;
        }
    }
}
