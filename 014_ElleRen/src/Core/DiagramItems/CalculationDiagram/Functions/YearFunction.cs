using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    /// <summary>
    /// The YEAR function returns the year of a given date.
    /// </summary>
    public class YearFunction : IFunctionDefinition
    {
        public string Name => "YEAR";
        public IEnumerable<string> Aliases => Enumerable.Empty<string>();
        public int MinArgs => 1;
        public int MaxArgs => 1;

        /// <summary>
        /// Executes the YEAR calculation.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <param name="engine">The calculation engine.</param>
        /// <param name="callingCellKey">The calling cell.</param>
        /// <returns>The result of the calculation.</returns>
        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            object error;
            
            // Use the helper, pass it the first argument (args[0])
            error = DateFunctionHelper.GetDateTimeFromArg(args[0], out DateTime dateArg);
            // A fractional serial from 0 up to 1 yields 1900 whether or not the helper accepted
            // it.
            if (error != null)
            {
                // Check if the input is a serial number below 1
                if (args[0] is double val && val >= 0 && val < 1)
                {
                    // Special Excel case for day zero
                    return 1900;
                }
                return error; // Return the original error
            }

            // Check if the input is a serial number below 1
            if (args[0] is double val2 && val2 >= 0 && val2 < 1)
            {
                return 1900; // Special Excel case for day zero
            }

            // Any other accepted date returns its calendar year as an int.
            return dateArg.Year;
        }
    }
}
