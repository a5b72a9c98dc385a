/*
 * Implements INT, rounding one double argument down.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IntFunction : IFunctionDefinition
{
    public string Name => "INT";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        // Math.Floor rounds toward negative infinity, so -2.5 gives -3 rather than the truncated
        // -2.
        return Math.Floor(number);
    }
}
