namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class DateDifFunction : IFunctionDefinition
{
    public string Name => "DATEDIF";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 3;
    public int MaxArgs => 3;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // start_date (DateTime) - Required.
        var error = ArgHelpers.GetDateTimeArg(args[0], "start_date", out var startDate);
        if (error != null)
        {
            return error;
        }

        // end_date (DateTime) - Required.
        error = ArgHelpers.GetDateTimeArg(args[1], "end_date", out var endDate);
        if (error != null)
        {
            return error;
        }

        // unit (string) - Required.
        if (args[2] is FunctionError unitError)
        {
            return unitError;
        }

        // Ensure unit is uppercase
        string unitString = ArgHelpers.CoerceToString(args[2]).ToUpperInvariant();

        // The start_date must be less than or equal to the end_date, or throws a #NUM! error.
        if (startDate > endDate)
        {
            // Checked only after both dates convert, so argument errors take precedence.
            return new FunctionError("#NUM!");
        }

        int years = 0;
        int months = 0;
        int totalMonths;

        // Calculate components
        DateTime temp = startDate;
        // Whole years are counted by stepping from the start; AddYears clamps Feb 29 to Feb 28 in
        // non-leap years.
        while (temp.AddYears(1) <= endDate)
        {
            years++;
            temp = temp.AddYears(1);
        }

        temp = startDate.AddYears(years);
        // Whole months after the last full year, e.g. 2020-01-15 to 2021-03-20 gives years 1 and
        // months 2, so totalMonths is 14.
        while (temp.AddMonths(1) <= endDate)
        {
            months++;
            temp = temp.AddMonths(1);
        }

        totalMonths = (years * 12) + months;

        switch (unitString)
        {
            case "Y":
                return (double)years;
            case "M":
                // Calculate total months directly from dates
                int monthCount = 0;
                DateTime monthEnd = startDate;
                // Steps month by month from the previous step; AddMonths clamps the day, so a Jan
                // 31 start carries on from Feb 28/29.
                while (monthEnd.AddMonths(1) <= endDate)
                {
                    monthCount++;
                    monthEnd = monthEnd.AddMonths(1);
                }
                return (double)monthCount;
            case "D":
                // "D" is total calendar days between the two dates
                var daysBetween = (endDate - startDate).TotalDays;
                // TotalDays includes any time-of-day fraction in the inputs.
                return daysBetween;
            case "MD":
                // Remaining days apart from the anniversary in the last month.
                var lastMonthStart = startDate.AddMonths(totalMonths);
                // With the example above, start + 14 months is 2021-03-15, so MD is 5.
                return (double)(endDate - lastMonthStart).Days;
            case "YM":
                // Remaining months after the last full year
                return (double)months; 
            case "YD":
                // Remaining days apart after completed years
                // Logic: Date difference between dates using the years of the dates as if they were the same year - unless the start date's month/day > end date's month/day, then use next year.
                DateTime searchYear;
                try
                {
                    // Pairs the end's month and day with the start year; Feb 29 in a non-leap
                    // start year throws and yields #NUM!.
                    searchYear = new DateTime(startDate.Year, endDate.Month, endDate.Day);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return new FunctionError("#NUM!");
                }

                if (searchYear < startDate)
                {
                    searchYear = searchYear.AddYears(1);
                }
                
                // e.g. start 2020-11-10 and end 2021-02-05: 2020-02-05 is earlier, so it moves to
                // 2021-02-05, giving 87 days.
                return (double)(searchYear - startDate).TotalDays;
            default:
                // Unit codes not listed above, after upper-casing, give #NUM!.
                return new FunctionError("#NUM!");
        }
    }
}
