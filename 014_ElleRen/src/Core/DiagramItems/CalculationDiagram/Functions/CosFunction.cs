/*
 * Implements COS for one argument in radians, returning #VALUE! unless it is a double.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CosFunction : IFunctionDefinition
{
    public string Name => "COS";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        // Math.Cos gives NaN for an infinite input.
        return Math.Cos(number);
    }
}
