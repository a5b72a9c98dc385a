/*
 * Implements ASINH for one argument, returning #VALUE! unless it is a double.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class AsinhFunction : IFunctionDefinition
{
    public string Name => "ASINH";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number)
        {
            return new FunctionError("#VALUE!");
        }

        // Computes asinh with the identity ln(x + sqrt(x*x + 1)); for x = 0 this is ln(1) = 0.
        return Math.Log(number + Math.Sqrt(number * number + 1));
    }
}
