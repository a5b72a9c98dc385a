namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class ChooseFunction : IFunctionDefinition
{
    public string Name => "CHOOSE";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 2;
    public int MaxArgs => 255;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Index_num (double) - Required.
        // Must be 1 or higher.
        // Must be less than or equal to the number of your values.
        // If it is a decimal, it will be truncated to an interger.
        // See: https://support.microsoft.com/en-us/office/choose-function-fc5c184f-cb62-4ec7-a46e-38653b98f5f4
        var error = ArgHelpers.GetIntegerArg(args[0], "index_num", out int indexNumber, allowNegative: false);
        // A negative index already returns #NUM! here, not #VALUE!.
        if (error != null)
        {
            return error;
        }

        // CHOOSE uses 1-based indexing.
        // Value 0 or anything out of the range of parameters throws #VALUE! error.
        if (indexNumber == 0 || indexNumber >= args.Length)
        {
            // args[0] holds the index, so values sit at args[1..Length-1] and index k maps
            // straight to args[k]; with 3 values (Length 4), index 4 is rejected.
            return new FunctionError("#VALUE!");             
        }

        // Return the result for the retrieved index number.
        return args[indexNumber];       
    }
}
