/*
 * Turns an argument into a DateTime, returning null on success or a FunctionError otherwise.
 */
using System;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

// Converts a DateTime or serial number argument to a DateTime.
internal static class DateFunctionHelper
{
    internal static object? GetDateTimeFromArg(object? arg, out DateTime dateTime)
    {
        dateTime = default;
        // A DateTime passes through unchanged; any type other than DateTime or double gives
        // #VALUE!.
        if (arg is DateTime dt)
        {
            dateTime = dt;
            return null;
        }
        else if (arg is double serial)
        {
            // Negative serials are rejected with #NUM! before conversion is tried.
            if (serial < 0) return new FunctionError("#NUM!");
            
            try
            {
                // FromOADate counts days from 30 Dec 1899 and reads the fraction as time of day;
                // out-of-range serials throw ArgumentException, which becomes #NUM!.
                dateTime = DateTime.FromOADate(serial);
                return null;
            }
            catch (ArgumentException)
            {
                 return new FunctionError("#NUM!");
            }
        }
        else
        {
            return new FunctionError("#VALUE!");
        }
    }
}
