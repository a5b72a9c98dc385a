/*
 * Implements DAY: returns the day of the month of a DateTime or date serial.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class DayFunction : IFunctionDefinition
{
    public string Name => "DAY";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        var error = DateFunctionHelper.GetDateTimeFromArg(args[0], out var dateTime);
        
        if (error != null)
        {
            if (args[0] is double s && s >= 0 && s < 1)
            {
                 return 0;
            }
            return error;
        }
        
        // Serials below 1 carry only a time part; they return day 0.
        if (args[0] is double d && d >= 0 && d < 1)
        {
            return 0; 
        }
        
        // The result is a boxed int, not a double; serial 32.5 is 31 Jan 1900 at noon, which gives
        // 31.
        return dateTime.Day;
    }
}
