/*
 * Implements ISNUMBER: true only when the argument is a double, so numeric text such as "5" and
 * booleans give false.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsNumberFunction : IFunctionDefinition
{
    public string Name => "ISNUMBER";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        return args[0] is double;
    }
}
