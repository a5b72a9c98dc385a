namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class DateFunction : IFunctionDefinition
{
    public string Name => "DATE";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 3;
    public int MaxArgs => 3;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Year (Number) - 1-9999
        // Month (Number) - 1-12
        // Date (Number) - 1-31
        //
        // https://support.microsoft.com/en-us/office/date-function-e36c0c8c-4104-49da-ab83-82328b832349
        int year, month, day;
        if (args[0] is double yearDouble
            && args[1] is double monthDouble
            && args[2] is double dayDouble)
        {
            // The casts truncate toward zero, so 2024.9 becomes 2024.
            year = (int)yearDouble;
            month = (int)monthDouble;
            day = (int)dayDouble;
        }
        else
        {
            return new FunctionError("#VALUE!");
        }

        // Year outside 1-9999 returns a #NUM! error.
        if (year < 1 || year > 9999)
        {
            // Checked separately so an out-of-range year gives #NUM! before any DateTime is built.
            return new FunctionError("#NUM!");
        }

        object result;
        // Month and day are not wrapped: month 13 or day 32 gives #NUM! rather than rolling over.
        // ToOADate gives the OLE Automation serial, where 1900-01-01 is 2.
        try
        {
            // We do not want to return a DateTime object, but the Serial Number representation.
            result = new DateTime(year, month, day).ToOADate();
        }
        catch (ArgumentOutOfRangeException)
        {
            // Hit for month or day values outside the valid range.
            result = new FunctionError("#NUM!");
        }

        // Return the DateTime serial number.
        return result;
    }
}
