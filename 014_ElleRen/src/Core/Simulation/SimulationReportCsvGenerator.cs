using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ElleRen.Core.Simulation
{
    /// <summary>
    /// Generates a CSV file content for simulation reports, including individual run results and the overall simulation summary.
    /// </summary>
    public class SimulationReportCsvGenerator
    {
        private readonly List<SimulationReport> _allRuns;
        private readonly List<MonitoredProperty> _summaryReport;

        /// <summary>
        /// Initializes a new instance of the SimulationReportCsvGenerator class.
        /// </summary>
        /// <param name="allRuns">A list containing all individual simulation runs. Each item is expected to be a SimulationReport.</param>
        /// <param name="summaryReport">The overall summary report. Expected to be a List of MonitoredProperty.</param>
        public SimulationReportCsvGenerator(List<SimulationReport> allRuns, List<MonitoredProperty> summaryReport)
        {
            // Both lists are held by reference, so changes made after construction appear in the
            // generated text.
            _allRuns = allRuns ?? throw new ArgumentNullException(nameof(allRuns));
            _summaryReport = summaryReport ?? throw new ArgumentNullException(nameof(summaryReport));
        }

        /// <summary>
        /// Generates the full CSV content as a string.
        /// This includes:
        /// 1. Individual run data with 'RunNumber' column, formatted for pivot tables.
        /// 2. An empty line separator.
        /// 3. The summary report data.
        /// </summary>
        /// <returns>A string containing the CSV formatted data.</returns>
        public string GenerateCsv()
        {
            StringBuilder csvContent = new StringBuilder();

            // --- 1. Header for Individual Runs ---
            csvContent.AppendLine("Run,Name,Sum,Count,Average,Minimum,Maximum");

            // --- 2. Data for Individual Runs ---
            if (_allRuns is not null)
            {
                for (int i = 0; i < _allRuns.Count; i++)
                {
                    SimulationReport run = _allRuns[i];
                    // Runs are numbered from 1 in list order, so reordering the list renumbers
                    // them.
                    int runNumber = i + 1; // Run numbers start from 1

                    // A run without properties adds no rows but still counts toward the numbering
                    // of later runs.
                    foreach (var property in run.Properties)
                    {
                        AppendPropertyRow(csvContent, runNumber.ToString(), property);
                    }
                }
            }

            // --- 3. Empty Line Separator ---
            if (_allRuns?.Count > 0)
            {
                // Add an empty line only if there were individual runs
                // and there will be a summary report after it.
                if (_summaryReport?.Count > 0)
                {
                    // The blank row appears only when both sections have rows, so an empty file
                    // never starts with a blank line.
                    csvContent.AppendLine(); // This appends just a newline, creating an empty row
                }
            }

            // --- 4. Header and Data for Summary Report ---
            if (_summaryReport is not null)
            {
                // Since _summaryReport is a List<MonitoredProperty>, iterate directly
                csvContent.AppendLine("Summary Report,,,,,,"); // Title for the summary section, with commas to pad columns

                // The summary title is written even when the summary list is empty, since only
                // null skips this section.
                foreach (var property in _summaryReport)
                {
                    AppendPropertyRow(csvContent, "Summary", property);
                }
            }

            return csvContent.ToString();
        }

        /// <summary>
        /// Helper method to append a single property's data as a CSV row to the StringBuilder.
        /// Handles CSV escaping for the property name.
        /// </summary>
        /// <param name="builder">The StringBuilder to append the row to.</param>
        /// <param name="runIdentifier">The identifier for the run (e.g., "1", "2", or "Summary").</param>
        /// <param name="property">The MonitoredProperty containing the name and statistics.</param>
        private void AppendPropertyRow(StringBuilder builder, string runIdentifier, MonitoredProperty property)
        {
            // Format numbers using InvariantCulture for consistency and always use '.' as decimal separator
            string sumFormatted = property.Value.Sum.ToString(CultureInfo.InvariantCulture);
            // Invariant culture keeps '.' as the decimal point so it never collides with the comma
            // delimiter; 1234.5 stays "1234.5" under any locale.
            string averageFormatted = property.Value.Average.ToString(CultureInfo.InvariantCulture);
            string minFormatted = property.Value.Minimum.ToString(CultureInfo.InvariantCulture);
            string maxFormatted = property.Value.Maximum.ToString(CultureInfo.InvariantCulture);

            // Handle CSV escaping for the Key (property name)
            bool containsComma = property.Name.Contains(',') || property.Name.Contains('"');

            // Apply quotation marks if the key contains commas or quotes, doubling embedded quotes
            string propertyKeyEscaped = containsComma ? $"\"{property.Name.Replace("\"", "\"\"")}\"" : property.Name;

            // Column order must match the header: Run, Name, Sum, Count, Average, Minimum,
            // Maximum.
            builder.Append(runIdentifier).Append(',');
            builder.Append(propertyKeyEscaped).Append(',');
            builder.Append(sumFormatted).Append(',');
            // Count is appended with the current culture, which for an int adds no separators.
            builder.Append(property.Value.Count).Append(','); // Count is an int, no formatting needed
            builder.Append(averageFormatted).Append(',');
            builder.Append(minFormatted).Append(',');
            builder.Append(maxFormatted).AppendLine(); // End the row
        }
    }
}
