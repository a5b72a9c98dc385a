/*
 * Implements COUNT over the argument list and returns the count as a double.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CountFunction : IFunctionDefinition
{
    public string Name => "COUNT";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 0;
    public int MaxArgs => 255; 
    
    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        double count = 0;
        foreach (var arg in args)
        {
            // Booleans count like numbers here; null, errors and arrays are never counted.
            if (arg is double) count++;
            else if (arg is bool) count++;
            else if (arg is string strVal)
            {
                // Text is counted only if it parses as a number.
                if (double.TryParse(strVal, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _))
                {
                    // Parsing uses the invariant culture with NumberStyles.Any, so text such as
                    // "1,000" or " 5 " is counted while "abc" is not.
                    count++;
                }
            }
        }
        return count;
    }
}
