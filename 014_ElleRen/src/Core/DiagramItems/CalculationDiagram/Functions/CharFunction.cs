namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CharFunction : IFunctionDefinition
{
    public string Name => "CHAR";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Number (double) - Required.
        var error = ArgHelpers.GetIntegerArg(args[0], "number", out int number, allowNegative: false);
        // Negatives and non-numbers fail here; fractions are truncated, so 65.9 reads as 65.
        if (error != null)
        {
            return error;
        }

        // From Excel doc where Char is Windows version:
        // "The number parameter must be an integer from 1 to 255 unless the default character set macro is 
        // Macintosh, in which case the number parameter must be an integer from 1 to 127. In the latter case, 
        // if CHAR returns the #VALUE! error value for the specified number, try using CHAR(number + 127)."
        // Reference: 
        // https://support.microsoft.com/en-us/office/char-function-bd7f1966-bd66-4b5b-b14b-d873525c6772
        if (number < 1 || number > 255)
        {
            return new FunctionError("#VALUE!");
        }

        // If the cast has any issues, return a #VALUE! error.
        try
        {
            // number is already 1-255 here, so this is the UTF-16 code unit of that value, e.g. 65
            // -> "A"; 128-255 map to Latin-1 code points.
            char charValue = Convert.ToChar(number);
            return charValue.ToString();
        }
        catch (OverflowException)
        {
            return new FunctionError("#VALUE!");
        }
    }
}
