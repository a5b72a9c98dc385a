/*
 * Computes the arc cosine, in radians, of one double argument. It returns #VALUE! for a non-double
 * and #NUM! outside the domain, and both errors come back as values rather than exceptions.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AcosFunction : IFunctionDefinition
{
    public string Name => "ACOS";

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

        // Math.Acos would give NaN beyond [-1, 1], so an input such as 1.5 returns #NUM! instead.
        if (val < -1 || val > 1)
        {
            return new FunctionError("#NUM!");
        }

        return Math.Acos(val);
    }
}
