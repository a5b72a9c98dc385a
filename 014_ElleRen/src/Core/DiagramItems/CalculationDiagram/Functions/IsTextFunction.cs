/*
 * Implements ISTEXT: true only when the argument is a string, the empty string included; null,
 * numbers and errors give false.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsTextFunction : IFunctionDefinition
{
    public string Name => "ISTEXT";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        return args[0] is string;
    }
}
