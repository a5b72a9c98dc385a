/*
 * Implements IFS, going through condition/value pairs from left to right and returning the value
 * paired with the first true condition.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IfsFunction : IFunctionDefinition
{
    public string Name => "IFS";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 254;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Args must be pairs: Condition, Value.
        // If odd number, it is malformed.
        if (args.Length % 2 != 0)
        {
            // An odd count leaves a condition with no value, as in IFS(c1, v1, c2), so it gives
            // #VALUE!.
            return new FunctionError("#VALUE!");
        }

        // Pairs are checked strictly in order: an error from an earlier condition is returned even
        // when a later one would be true, and conditions after the first true one are never read.
        for (int i = 0; i < args.Length; i += 2)
        {
            object? condition = args[i];
            object? value = args[i + 1];

            var error = LogicalFunctionHelpers.CoerceToLogical(condition, out bool result);
            if (error != null)
            {
                return error;
            }

            if (result)
            {
                return value!;
            }
        }
        
        // If none match, return #N/A.
        return new FunctionError("#N/A");
    }
}
