/*
 * Implements CLEAN: turns one argument into text and returns it with every character below code 32
 * dropped.
 */
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class CleanFunction : IFunctionDefinition
{
    public string Name => "CLEAN";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Propagate a text-family FunctionError if that is what was passed in.
        if (args[0] is FunctionError functionError)
        {
            // Returned before coercion, because CoerceToString would otherwise turn the error into
            // ordinary text.
            return functionError;
        }

        // Text (string) - Required
        string text = ArgHelpers.CoerceToString(args[0]);
        // The input length is the largest size the result can need, since characters are only ever
        // removed.
        var result = new StringBuilder(text.Length);
        // Each UTF-16 code unit is tested on its own; "a\tb" becomes "ab", while code 127 and
        // above are kept.
        foreach (var character in text)
        {
            // Remove characters 0-31 (Non-printable ASCII).
            // Reference: https://support.microsoft.com/en-us/office/clean-function-26f3d7c4-16d7-4626-80d0-a7a73b57b2f0
            if (character >= 32)
            {
                result.Append(character);
            }
        }

        return result.ToString();
    }
}
