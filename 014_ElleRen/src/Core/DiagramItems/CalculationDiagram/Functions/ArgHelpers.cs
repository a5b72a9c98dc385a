using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

/// <summary>
/// Shared coercion and validation helpers used by the function definitions in
/// this folder.
/// </summary>
internal static class ArgHelpers
{
    /// <summary>
    /// Coerces any Excel-style argument value to its string form:
    /// - null -> "" (Excel empty cell treated as empty string in text contexts)
    /// - string -> as-is
    /// - bool -> "TRUE"/"FALSE" (uppercase)
    /// - double -> invariant culture format
    /// - FunctionError -> its string representation (never throws)
    /// </summary>
    public static string CoerceToString(object? arg)
    {
        if (arg is null) return "";
        if (arg is string strValue) return strValue;
        // bool.ToString yields "True"/"False", so upper-casing gives the spreadsheet form
        // "TRUE"/"FALSE".
        if (arg is bool boolValue) return boolValue.ToString().ToUpperInvariant();
        // Invariant culture keeps a dot decimal separator whatever the machine locale, e.g. 2.5 ->
        // "2.5".
        if (arg is double doubleValue) return doubleValue.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
        if (arg is FunctionError functionError) return functionError.ToString();
        return arg.ToString() ?? "";
    }

    /// <summary>
    /// Validates an argument as an integer-compatible number.
    /// Returns null on success (writing the value to <paramref name="result"/>)
    /// or a descriptive #VALUE!/#NUM! error otherwise.
    /// </summary>
    public static object? GetIntegerArg(
        object? arg,
        string argName,
        out int result,
        bool allowNegative = true)
    {
        result = 0;
        if (arg is not double doubleValue)
        {
            return new FunctionError($"#VALUE! - Argument '{argName}' must be a number.");
        }

        // The range check runs on the raw value before the cast, so the int conversion below
        // cannot overflow.
        if (doubleValue < int.MinValue || doubleValue > int.MaxValue)
        {
            return new FunctionError("#NUM!");
        }

        // Checked before truncation, so -0.5 is rejected even though it would truncate to 0.
        if (!allowNegative && doubleValue < 0)
        {
            return new FunctionError("#NUM!");
        }

        // Truncates toward zero: 3.9 -> 3 and -3.9 -> -3.
        result = (int)Math.Truncate(doubleValue);
        return null;
    }

    /// <summary>
    /// Converts an argument to a DateTime. Accepts serial numbers and rejects
    /// negative serials. Returns null on success or a #VALUE!/#NUM! error.
    /// </summary>
    public static object? GetDateTimeArg(object? arg, string argName, out DateTime result)
    {
        result = default;
        if (arg is double serial)
        {
            // Negative serials are refused here rather than handed to FromOADate.
            if (serial < 0)
            {
                return new FunctionError($"#NUM! - {argName} cannot be a negative date serial.");
            }

            try
            {
                // FromOADate throws ArgumentException for serials outside the DateTime range; that
                // becomes #NUM! below.
                result = DateTime.FromOADate(serial);
                return null;
            }
            catch (ArgumentException)
            {
                return new FunctionError($"#NUM! - Invalid date serial for {argName}.");
            }
        }

        return new FunctionError($"#VALUE! - {argName} must be a valid date serial or date string.");
    }

    /// <summary>
    /// Reads a (possibly array/range-expanded) argument as a list of DateTimes.
    /// Returns null on success (writing the list to <paramref name="dates"/>)
    /// or a descriptive #VALUE! error otherwise.
    /// </summary>
    public static object? GetDateList(object? arg, string argName, out List<DateTime> dates)
    {
        dates = new List<DateTime>();
        if (arg is object[] argsArray)
        {
            foreach (var item in argsArray)
            {
                // The first item that fails ends the loop and its error is returned; dates added
                // so far are not used.
                var err = GetDateTimeArg(item, argName + " item", out var dateTime);
                if (err != null)
                {
                    return err;
                }

                // Only the calendar date is kept; any time of day is dropped.
                dates.Add(dateTime.Date);
            }

            return null;
        }
        else if (arg is double serial)
        {
            var err = GetDateTimeArg(serial, argName, out var dateTime);
            if (err != null)
            {
                return err;
            }

            dates.Add(dateTime.Date);
            return null;
        }
        else if (arg is null)
        {
            // A missing argument is treated as "not provided".
            return null;
        }

        return new FunctionError($"#VALUE! - {argName} must be an array of dates or a single date.");
    }
}
