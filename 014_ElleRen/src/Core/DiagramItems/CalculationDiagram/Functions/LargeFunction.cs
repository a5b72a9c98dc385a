/*
 * Implements LARGE: collects numbers from an array or from a single value, then returns the k-th
 * largest.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class LargeFunction : IFunctionDefinition
{
    public string Name => "LARGE";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 2;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        List<double> list;

        if (args[0] is object[] argsArray)
        {
            // Any error reported while the array items are read is returned unchanged.
            var error = MathStatsHelpers.GetDoubleList(argsArray, out list);
            if (error != null) return error;
        }
        else if (args[0] is double single)
        {
            list = new List<double> { single };
        }
        else if (args[0] is FunctionError errorVal)
        {
            return errorVal;
        }
        else
        {
            return new FunctionError("#VALUE!");
        }

        // An empty list gives #NUM! before k is read, so an invalid k is not reported in that
        // case.
        if (!list.Any())
        {
            return new FunctionError("#NUM!");
        }

        // k is truncated toward zero, so 2.9 acts as 2, and a non-double k gives #VALUE!.
        var kObj = ArgHelpers.GetIntegerArg(args[1], "k", out int k, allowNegative: true);
        if (kObj != null) return kObj;

        // k must be between 1 and the count; with three values, k = 4 gives #NUM!.
        if (k <= 0 || k > list.Count)
        {
            return new FunctionError("#NUM!");
        }

        // LARGE returns k-th LARGEST value.
        list.Sort((a, b) => b.CompareTo(a));

        // After the descending sort, index k-1 holds the answer: for {3, 9, 5} and k = 2 the list
        // becomes {9, 5, 3} and 5 is returned.
        return list[k - 1];
    }
}
