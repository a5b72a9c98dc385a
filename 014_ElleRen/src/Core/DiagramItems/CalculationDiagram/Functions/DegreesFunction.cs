/*
 * Implements DEGREES, converting one radian value to degrees.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class DegreesFunction : IFunctionDefinition
{
    public string Name => "DEGREES";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        // Multiplies by 180/π, so π gives 180 and 1 gives about 57.2958.
        return number * (180.0 / Math.PI);
    }
}
