/*
 * Converts text to a number, trying in turn a plain number, a trailing percent sign, fixed date
 * and time formats, then general date parsing, all under the invariant culture. Dates are returned
 * as OLE Automation serials.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class ValueFunction : IFunctionDefinition
	{
		public string Name => "VALUE";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			if (args[0] is FunctionError fe) return fe;
			string text = ArgHelpers.CoerceToString(args[0]);
			text = text.Trim();

			// Text that is only whitespace becomes empty after trimming and gives #VALUE!.
			if (string.IsNullOrEmpty(text))
			{
				return new FunctionError("#VALUE!");
			}

			// Try to parse as number (handles commas, dollar signs, spaces)
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double numResult))
			{
				return numResult;
			}

			// Try common percent format: "50%"
			if (text.EndsWith("%") && double.TryParse(text[..^1], NumberStyles.Any, CultureInfo.InvariantCulture, out double pctBase))
			{
				// Example: "50%" parses "50" and returns 0.5.
				return pctBase / 100.0;
			}

			// Try parsing as date/time
			string[] dateFormats = ["M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "M/d/yyyy",
				"yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
				"H:mm:ss", "h:mm:ss tt", "H:mm"];
			// Time-only formats such as "H:mm" take the current date for the date part, so "6:00"
			// gives today's serial plus 0.25.
			if (DateTime.TryParseExact(text, dateFormats, CultureInfo.InvariantCulture,
					DateTimeStyles.None, out DateTime dateResult))
			{
				return dateResult.ToOADate();
			}

			// Fallback: try general DateTime.TryParse
			if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime generalDate))
			{
				return generalDate.ToOADate();
			}

			return new FunctionError("#VALUE!");
		}
	}
}
