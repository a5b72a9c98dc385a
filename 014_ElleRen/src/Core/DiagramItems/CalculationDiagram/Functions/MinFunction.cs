/*
 * Returns the smallest numeric argument, skipping text, booleans and other non-numeric values. It
 * returns the first error argument as soon as it meets one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class MinFunction : IFunctionDefinition
    {
        public string Name { get { return "MIN"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return int.MaxValue; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            // This is only a placeholder; the first number replaces it, so 4 and 9 give 4 rather
            // than 0.
            double min = 0;
            bool foundNumber = false;

            foreach (object arg in args)
            {
                if (arg is double d)
                {
                    if (!foundNumber)
                    {
                        min = d;
                        foundNumber = true;
                    }
                    else
                    {
                        min = Math.Min(min, d);
                    }
                }
                else if (arg is FunctionError fe)
                {
                    return fe;
                }
            }

            // When no argument is a number the result is 0.
            return foundNumber ? min : 0;
        }
    }
}
