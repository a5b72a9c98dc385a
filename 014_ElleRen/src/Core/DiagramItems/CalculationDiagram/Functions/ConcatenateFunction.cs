/*
 * Implements CONCATENATE, also reachable as CONCAT, joining the text form of each argument in
 * order.
 */
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class ConcatenateFunction : IFunctionDefinition
{
    public string Name => "CONCATENATE";
    public IEnumerable<string> Aliases => new[] { "CONCAT" };

    public int MinArgs => 1;
    public int MaxArgs => 255;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        var result = new StringBuilder();

        foreach (var arg in args)
        {
            // An error argument ends the join and is returned as is, even after text has been
            // gathered.
            if (arg is FunctionError functionError)
            {
                return functionError;
            }

            // Null adds nothing, and a boolean adds "TRUE" or "FALSE", following CoerceToString.
            result.Append(ArgHelpers.CoerceToString(arg));
        }

        return result.ToString();
    }
}
