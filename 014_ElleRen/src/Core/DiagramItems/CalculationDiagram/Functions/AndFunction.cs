/*
 * Evaluates a logical AND over its arguments, coercing each one through LogicalFunctionHelpers. It
 * returns the first coercion error, returns false at the first false argument, and returns true
 * only when every argument coerces to true.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AndFunction : IFunctionDefinition
{
    public string Name => "AND";

    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;

    public int MaxArgs => 255;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args.Length == 0)
        {
            return new FunctionError("#VALUE!");
        }

        foreach (var arg in args)
        {
            // The helper signals failure through a non-null return, which is passed back
            // unchanged, so later arguments are never examined.
            object? coerce = LogicalFunctionHelpers.CoerceToLogical(arg, out var b1);
            if (coerce != null)
            {
                return coerce; // Error
            }

            if (!b1)
            {
                return false; // Short-circuit
            }
        }

        return true;
    }
}
