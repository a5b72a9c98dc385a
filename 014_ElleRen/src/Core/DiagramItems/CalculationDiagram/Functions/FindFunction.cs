namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class FindFunction : IFunctionDefinition
{
    public string Name => "FIND";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 3;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Propagate text-family errors.
        if (args[0] is FunctionError err1) return err1;
        if (args[1] is FunctionError err2) return err2;

        string findString = ArgHelpers.CoerceToString(args[0]);
        string withinString = ArgHelpers.CoerceToString(args[1]);

        int startNum = 1;
        if (args.Length > 2)
        {
            // Propagate FunctionError from the third argument.
            if (args[2] is FunctionError err3) return err3;

            // Negatives pass here so they reach the #VALUE! check below rather than #NUM!.
            var error = ArgHelpers.GetIntegerArg(args[2], "start_num", out startNum, allowNegative: true);
            if (error != null) return error;

            // start_num <= 0 results in #VALUE! error.
            if (startNum <= 0)
            {
                return new FunctionError("#VALUE!");
            }
        }

        // If start_num is larger than LEN(within_text), FIND throws a #VALUE! error.
        if (startNum > withinString.Length)
        {
            // Empty find text is allowed past the end, e.g. FIND("", "abc", 5) returns 5.
            if (!string.IsNullOrEmpty(findString))
            {
                return new FunctionError("#VALUE!");
            }
            return (double)startNum; // Returns the start num itself if find text is empty
        }

        // start_num is 1-based and becomes a 0-based offset; the search is case-sensitive, e.g.
        // FIND("b", "abcb", 3) -> 4.
        int index = withinString.IndexOf(findString, startNum - 1, StringComparison.Ordinal);

        // If find_text is not found, throws a #VALUE! error.
        if (index == -1)
        {
            return new FunctionError("#VALUE!");
        }

        // Returns a 1-based position.
        return (double)(index + 1);
    }
}
