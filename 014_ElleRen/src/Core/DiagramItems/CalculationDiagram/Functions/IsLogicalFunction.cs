/*
 * Implements ISLOGICAL: true only when the argument is a boolean, so numbers, text, null and
 * errors give false.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsLogicalFunction : IFunctionDefinition
{
    public string Name => "ISLOGICAL";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        return args[0] is bool;
    }
}
