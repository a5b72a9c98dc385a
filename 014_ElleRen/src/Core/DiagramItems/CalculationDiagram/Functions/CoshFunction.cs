/*
 * Implements COSH for one double argument, returning #VALUE! for any other type.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CoshFunction : IFunctionDefinition
{
    public string Name => "COSH";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double number) return new FunctionError("#VALUE!");
        
        var result = Math.Cosh(number);
        // Math.Cosh overflows to infinity once the magnitude passes about 710, and that case is
        // reported as #NUM!.
        if (double.IsInfinity(result)) return new FunctionError("#NUM!");
        
        return result;
    }
}
