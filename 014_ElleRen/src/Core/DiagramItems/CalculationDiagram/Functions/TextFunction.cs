/*
 * Formats a value as text using a format string. Doubles become dates or numbers, strings pass
 * through only with "@", and booleans and DateTime values use .NET format strings under the
 * invariant culture. Any format string the runtime rejects becomes #VALUE!.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TextFunction : IFunctionDefinition
	{
		public string Name => "TEXT";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 2;
		public int MaxArgs => 2;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			object value = args[0];
			if (value is FunctionError ve) return ve;

			if (args[1] is FunctionError fe) return fe;
			string format = ArgHelpers.CoerceToString(args[1]);

			if (value is double doubleVal)
			{
	try
	{
    // Check for date serial: format contains date/time tokens or General with value in range
    bool isDateFormat = format.Contains('y') || format.Contains('m') ||
       format.Contains('d') || format.Contains('h') || format.Contains('s') ||
       (format.Equals("general", StringComparison.OrdinalIgnoreCase) &&
        doubleVal >= 1.0 && doubleVal == Math.Truncate(doubleVal) &&
        doubleVal <= 2958465.0);

    // The letter test is case-sensitive, so "dd" selects the date path while "0.00" does not;
    // "General" also counts for whole numbers from 1 to 2958465, so 45 with General goes to the
    // date path.
    if (isDateFormat)
    {
		DateTime dt;
		// Serials outside the range FromOADate accepts throw ArgumentException and become #VALUE!.
		try { dt = DateTime.FromOADate(doubleVal); }
		catch (ArgumentException) { return new FunctionError("#VALUE!"); }
		// Convert Excel AM/PM to .NET tt
		string netFormat = System.Text.RegularExpressions.Regex.Replace(format, "AM/PM", "tt", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		return dt.ToString(netFormat, CultureInfo.InvariantCulture);
    }

    // General reaches this line only for fractions, values below 1 or values above 2958465; for
    // example, 2.5 gives "2.5".
    if (format.Equals("General", StringComparison.OrdinalIgnoreCase))
    {
	  return doubleVal.ToString("G", CultureInfo.InvariantCulture);
    }
    // Custom numeric formats follow .NET rules, e.g. 3.14159 with "0.00" gives "3.14".
    return doubleVal.ToString(format, CultureInfo.InvariantCulture);
}

				catch (FormatException) { return new FunctionError("#VALUE!"); }
			}
			else if (value is string strVal)
			{
	if (format == "@") return strVal;
				return new FunctionError("#VALUE!");
			}
			else if (value is bool boolVal)
			{
	// With "@", the result is "TRUE" or "FALSE"; any other format renders 1 or 0.
	if (format == "@") return boolVal.ToString().ToUpperInvariant();
				double converted = boolVal ? 1.0 : 0.0;
				try { return converted.ToString(format, CultureInfo.InvariantCulture); }
				catch (FormatException) { return new FunctionError("#VALUE!"); }
			}
			else if (value is DateTime dateVal)
	{
	if (format == "@") return dateVal.ToString().ToUpperInvariant();
	try { return dateVal.ToString(format, CultureInfo.InvariantCulture); }
	catch (FormatException) { return new FunctionError("#VALUE!"); }
			}

			return new FunctionError("#VALUE!");
		}
	}
}
