/*
 * Implements ISERROR: true for any FunctionError whose Description is not exactly "#N/A", and
 * false for every other value.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsErrorFunction : IFunctionDefinition
{
    public string Name => "ISERROR";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        return args[0] is FunctionError fe && fe.Description != "#N/A";
    }
}
