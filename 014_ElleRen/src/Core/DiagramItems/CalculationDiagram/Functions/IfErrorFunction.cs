/*
 * Implements IFERROR, replacing a FunctionError in the first argument with the second argument.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IfErrorFunction : IFunctionDefinition
{
    public string Name => "IFERROR";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 2;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        var value = args[0];
        var valueIfError = args[1];

        // Every kind of FunctionError, #N/A included, leads to the fallback; null and other values
        // are returned unchanged.
        if (value is FunctionError)
        {
            return valueIfError;
        }

        return value;
    }
}
