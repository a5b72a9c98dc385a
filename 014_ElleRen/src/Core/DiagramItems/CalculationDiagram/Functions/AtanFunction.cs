/*
 * Implements ATAN, returning the arctangent of one double argument, or #VALUE! for any other type.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class AtanFunction : IFunctionDefinition
{
    public string Name => "ATAN";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        // The result is in radians, between -π/2 and π/2.
        return Math.Atan(number);
    }
}
