/*
 * Implements COUNTA: counts the arguments that are neither null nor an empty string, and returns
 * the count as a double.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CountAFunction : IFunctionDefinition
{
    public string Name => "COUNTA";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 0;
    public int MaxArgs => 255; 

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        double count = 0;
        // Errors, booleans, zero and arrays each count as one; (null, "", 0, "x") gives 2.
        foreach (var arg in args)
        {
            // Count if it is not 'null' and not an empty string.
            if (arg != null && !(arg is string s && string.IsNullOrEmpty(s)))
            {
                count++;
            }
        }
        return count;
    }
}
