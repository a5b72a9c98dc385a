/*
 * Computes the inverse hyperbolic cosine of one double argument. It returns #VALUE! for a
 * non-double and #NUM! for values below 1, both as returned error objects.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AcoshFunction : IFunctionDefinition
{
    public string Name => "ACOSH";

    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;

    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        double val;
        object arg0val = args[0];
        if (arg0val is double d1)
        {
            val = d1;
        }
        else
        {
            return new FunctionError("#VALUE!");
        }

        if (val < 1)
        {
            return new FunctionError("#NUM!");
        }

        // Uses ln(x + sqrt(x² − 1)). An input of 1 gives ln(1) = 0, and anything below 1 would
        // need the square root of a negative number.
        return Math.Log(val + Math.Sqrt(val * val - 1));
    }
}
