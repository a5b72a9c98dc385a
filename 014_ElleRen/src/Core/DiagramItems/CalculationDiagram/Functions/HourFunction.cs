/*
 * Implements HOUR: returns the hour, 0 to 23, of a DateTime or date serial as an int.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class HourFunction : IFunctionDefinition
{
    public string Name => "HOUR";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        var error = DateFunctionHelper.GetDateTimeFromArg(args[0], out var dateTime);
        if (error != null) return error;
        // Only the time of day matters, so serial 0.75 gives 18.
        return dateTime.Hour;
    }
}
