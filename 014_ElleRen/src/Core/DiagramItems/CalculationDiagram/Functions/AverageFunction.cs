/*
 * Implements AVERAGE, also reachable as AVG, as the sum of the double arguments divided by how
 * many there are.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class AverageFunction : IFunctionDefinition
{
    public string Name => "AVERAGE";
    public IEnumerable<string> Aliases => new[] { "AVG" };

    public int MinArgs => 1;
    public int MaxArgs => int.MaxValue;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        double sum = 0;
        int count = 0;

        // Only doubles are added; the first FunctionError met is returned at once and later
        // arguments are not looked at.
        foreach (var arg in args)
        {
            if (arg is double number)
            {
                sum += number;
                count++;
            }
            else if (arg is FunctionError err) return err;
            // Ignore other types (bool, string) or empty.
        }

        // With no double arguments, such as only text, the division would be 0/0, so #DIV/0! is
        // returned.
        if (count == 0) return new FunctionError("#DIV/0!");
        return sum / count;
    }
}
