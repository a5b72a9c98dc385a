/*
 * Returns the absolute value of a single double argument, and returns any other argument as a
 * #VALUE! FunctionError instead of throwing.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AbsFunction : IFunctionDefinition
{
    public string Name => "ABS";

    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;

    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        double val;
        object arg0val = args[0];
        // Only a boxed double passes this test, so an int, a string or a null argument falls to
        // the error branch.
        if (arg0val is double d1)
        {
            val = d1;
        }
        else
        {
            return new FunctionError("#VALUE!");
        }

        return Math.Abs(val);
    }
}
