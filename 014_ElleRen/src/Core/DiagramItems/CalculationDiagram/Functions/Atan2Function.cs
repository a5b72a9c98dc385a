/*
 * Implements ATAN2 with the spreadsheet argument order: x first, then y, and both must be doubles.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class Atan2Function : IFunctionDefinition
{
    public string Name => "ATAN2";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 2;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        if (args[0] is not double xNum)
        {
            return new FunctionError("#VALUE!");
        }

        if (args[1] is not double yNum)
        {
            return new FunctionError("#VALUE!");
        }

        // Both coordinates at zero have no defined angle, so #DIV/0! is returned instead of the 0
        // that Math.Atan2 would give.
        if (xNum == 0 && yNum == 0)
        {
            return new FunctionError("#DIV/0!");
        }

        // Math.Atan2 takes y before x, so the arguments are swapped here; ATAN2(1, 1) gives π/4.
        return Math.Atan2(yNum, xNum);
    }
}
