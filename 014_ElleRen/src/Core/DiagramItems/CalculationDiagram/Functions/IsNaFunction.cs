/*
 * Implements ISNA: true only for a FunctionError whose Description is exactly "#N/A"; other errors
 * and other values give false.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsNaFunction : IFunctionDefinition
{
    public string Name => "ISNA";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        return args[0] is FunctionError fe && fe.Description == "#N/A";
    }
}
