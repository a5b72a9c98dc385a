namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class AsinFunction : IFunctionDefinition
{
    public string Name => "ASIN";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Only doubles are accepted; text, booleans and blanks give #VALUE! rather than being
        // coerced.
        if (args[0] is not double number)
        {
            return new FunctionError("#VALUE!");
        }

        //If the magnitude of Number is greater than 1, ASIN returns the #NUM! error value.
        if (number < -1 || number > 1)
        {
            return new FunctionError("#NUM!");
        }

        // The result is in radians, from -π/2 to π/2.
        return Math.Asin(number);
    }
}
