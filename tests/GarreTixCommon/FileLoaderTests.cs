/*
 * Writes small UTF-8 temp files and checks the rows that CsvLoader, FixedLengthColumnFileLoader
 * and RegexFileLoader make of them. The cases cover CSV quoting and blank lines, reading from a
 * start row or only a range of rows, fixed column widths, and regex capture groups.
 */
using System.IO;
using System.Text;
using GarreTix.Common.IO;
using Xunit;

namespace Tests.GarreTixCommon
{
    /// <summary>The rows that the data sources' file loaders read.</summary>
    public class FileLoaderTests
    {
        private static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        [Fact]
        public void CsvKeepsQuotedValuesWholeAndSkipsBlankLines()
        {
            // The input holds a header, a quoted value containing the ";" delimiter, doubled
            // quotes standing for one quote, an empty line, and a quoted value with a CRLF inside.
            string path = Write("name;note\r\n\"Smith; J.\";\"said \"\"hi\"\"\"\n\nLee;\"two\r\nlines\"\n");
            var loader = new CsvLoader(path, Encoding.UTF8) { ValueDelimiters = new[] { ";" } };

            // Load(1) gives the rows after the header, and Load(0, 1) gives exactly the header
            // row.
            var rows = loader.Load(1);

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "Smith; J.", "said \"hi\"" }, rows[0]);
            Assert.Equal(new[] { "Lee", "two\r\nlines" }, rows[1]);
            Assert.Equal(new[] { "name", "note" }, Assert.Single(loader.Load(0, 1)));
        }

        [Fact]
        public void FixedColumnsAndRegexCutTheirLines()
        {
            string path = Write("AB 12rest\nCD 34\n");
            // Lengths 3 and 2 cut "AB 12rest" into "AB " and "12"; AppendRestToLastColumn adds
            // "rest" to the last column, and the expected "AB" shows the values are trimmed.
            var fixedLoader = new FixedLengthColumnFileLoader(path, Encoding.UTF8) { AppendRestToLastColumn = true };
            fixedLoader.ColumnLengths.AddRange(new[] { 3, 2 });
            // Each capture group becomes a column, and Load(1) skips the first line, leaving only
            // "CD 34".
            var regexLoader = new RegexFileLoader(path, Encoding.UTF8) { RegexPattern = @"([A-Z]+) (\d+)", ParseByLines = true };

            Assert.Equal(new[] { "AB", "12rest" }, fixedLoader.Load()[0]);
            Assert.Equal(new[] { "CD", "34" }, fixedLoader.Load()[1]);
            Assert.Equal(new[] { "CD", "34" }, Assert.Single(regexLoader.Load(1)));
        }
    }
}
