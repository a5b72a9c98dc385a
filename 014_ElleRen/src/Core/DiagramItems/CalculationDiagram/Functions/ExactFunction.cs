/*
 * Implements EXACT: a case-sensitive comparison of two arguments after each is turned into text.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class ExactFunction : IFunctionDefinition
{
    public string Name => "EXACT";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 2;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Propagate FunctionError for both arguments.
        if (args[0] is FunctionError err1) return err1;
        if (args[1] is FunctionError err2) return err2;

        // Converting to text lets mixed types match: the number 1 equals the string "1", and null
        // equals "".
        string text1 = ArgHelpers.CoerceToString(args[0]);
        string text2 = ArgHelpers.CoerceToString(args[1]);

        // An ordinal comparison makes "a" and "A" unequal.
        return string.Equals(text1, text2, StringComparison.Ordinal);
    }
}
