/*
 * Implements IF: turns the first argument into a boolean and returns the second or the third
 * argument.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IfFunction : IFunctionDefinition
{
    public string Name => "IF";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 3;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        object? condition = args[0];
        object? valueIfTrue = args[1];
        // With only two arguments, a false condition returns boolean false.
        object? valueIfFalse = args.Length > 2 ? args[2] : (object)false; // Excel default: FALSE

        // A coercion failure becomes the result itself, and neither branch is returned.
        var error = LogicalFunctionHelpers.CoerceToLogical(condition, out bool result);
        if (error != null)
        {
            return error;
        }

        return result ? valueIfTrue! : valueIfFalse!;
    }
}
