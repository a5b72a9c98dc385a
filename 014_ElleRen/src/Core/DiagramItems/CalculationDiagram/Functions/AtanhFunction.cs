/*
 * Implements ATANH for one argument, with #VALUE! for non-doubles.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class AtanhFunction : IFunctionDefinition
{
    public string Name => "ATANH";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        // The endpoints ±1 are excluded as well, since the log would be infinite there.
        if (number <= -1 || number >= 1) return new FunctionError("#NUM!");
        // Uses ½·ln((1+x)/(1−x)); for x = 0.5 that is ½·ln(3) ≈ 0.549.
        return 0.5 * Math.Log((1 + number) / (1 - number));
    }
}
