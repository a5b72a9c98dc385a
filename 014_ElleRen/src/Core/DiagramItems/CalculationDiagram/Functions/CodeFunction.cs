namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CodeFunction : IFunctionDefinition
{
    public string Name => "CODE";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Propagate any incoming Text error.
        if (args[0] is FunctionError functionError)
        {
            // This must come before coercion, or the error's text would be coded instead.
            return functionError;
        }

        // A blank coerces to "" and so reaches #VALUE! below; a number gives the code of its first
        // digit, e.g. 12 -> 49.
        string text = ArgHelpers.CoerceToString(args[0]);
        if (string.IsNullOrEmpty(text))
        {
            // CODE("") returns #VALUE! in Excel since there is no first character.
            // Reference: https://support.microsoft.com/en-us/office/code-function-c6a19aa0-bf3b-4a1e-aa6d-4c39a0fd1a0a
            return new FunctionError("#VALUE!");
        }

        // Only the first character matters. Trailing characters are ignored.
        // Surrogate pairs: take only the first UTF-16 code unit (single char cast).
        return (double)text[0];
    }
}
