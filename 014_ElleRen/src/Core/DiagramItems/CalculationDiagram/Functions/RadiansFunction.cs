/*
 * Converts an angle in degrees to radians by multiplying by π / 180, so 180 gives π and 90 gives π
 * / 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RadiansFunction : IFunctionDefinition
    {
        public string Name { get { return "RADIANS"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            double angleDegreesVal;
            object arg = args[0];
            // Only a double is accepted. Text, booleans and errors arriving here all yield
            // #VALUE!.
            if (arg is double dAngle)
            {
                angleDegreesVal = dAngle;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            return angleDegreesVal * (Math.PI / 180.0);
        }
    }
}
