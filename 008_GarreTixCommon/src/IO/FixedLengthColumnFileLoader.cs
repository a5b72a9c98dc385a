using System.Collections.Generic;
using System.Text;

namespace GarreTix.Common.IO;

/// <summary>
/// Reads the rows of a file whose values stand at fixed widths: each line is cut into the column
/// lengths in turn; with AppendRestToLastColumn, what follows the last column is added to it.
/// </summary>
public class FixedLengthColumnFileLoader : IFileLoader
{
    private readonly string fileName;
    private readonly Encoding encoding;

    public FixedLengthColumnFileLoader(string fileName, Encoding encoding)
    {
        this.fileName = fileName;
        this.encoding = encoding;
    }

    public string[] LineDelimiters { get; set; } = { "\r\n", "\n", "\r" };

    public List<int> ColumnLengths { get; } = new List<int>();

    public bool AppendRestToLastColumn { get; set; }

    public List<List<string>> Load(int skip = 0, int limit = 0)
    {
        var rows = new List<List<string>>();
        foreach (string line in FileLoaderRows.ReadLines(fileName, encoding, LineDelimiters))
        {
            var row = new List<string>();
            int position = 0;
            for (int i = 0; i < ColumnLengths.Count; i++)
            {
                int length = i == ColumnLengths.Count - 1 && AppendRestToLastColumn ? line.Length - position : ColumnLengths[i];
                length = System.Math.Max(0, System.Math.Min(length, line.Length - position));
                row.Add(line.Substring(position, length).Trim());
                position += length;
            }
            rows.Add(row);
        }
        return FileLoaderRows.Window(rows, skip, limit);
    }
}
