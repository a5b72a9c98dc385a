using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GarreTix.Common.IO;

public interface IFileLoader
{
    /// <summary>
    /// A limit of zero is the default; skip counts rows left out before loading.
    /// </summary>
    List<List<string>> Load(int skip = 0, int limit = 0);
}

/// <summary>
/// States of the CSV parser; QuoteEscapeChar follows a quote inside a quoted value.
/// </summary>
public enum StateName
{
    None = 0,
    ValueStart = 1,
    Value = 2,
    QuoteStart = 3,
    QuotedValue = 4,
    QuoteEscapeChar = 5,
    ValueEnd = 6,
    LineEnd = 7
}

/// <summary>
/// Reads the rows of a delimited text file: values split by any of the value delimiters, rows by
/// any of the line delimiters (the longest that matches wins), values inside quotes kept whole
/// (delimiters included), an escaped end quote inside quotes read as the quote. Blank lines give
/// no row.
/// </summary>
public class CsvLoader : IFileLoader
{
    private readonly string fileName;
    private readonly Encoding encoding;

    public CsvLoader(string fileName, Encoding encoding)
    {
        this.fileName = fileName;
        this.encoding = encoding;
    }

    public string StartQuote { get; set; } = "\"";

    public string EndQuote { get; set; } = "\"";

    public string QuoteEscape { get; set; } = "\"";

    public string[] ValueDelimiters { get; set; } = { "," };

    public string[] LineDelimiters { get; set; } = { "\r\n", "\n", "\r" };

    public List<List<string>> Load(int skip = 0, int limit = 0)
    {
        string text = File.ReadAllText(fileName, encoding ?? Encoding.UTF8);
        string[] valueDelimiters = ValueDelimiters.Where(x => !string.IsNullOrEmpty(x)).OrderByDescending(x => x.Length).ToArray();
        string[] lineDelimiters = LineDelimiters.Where(x => !string.IsNullOrEmpty(x)).OrderByDescending(x => x.Length).ToArray();
        var rows = new List<List<string>>();
        var row = new List<string>();
        var value = new StringBuilder();
        StateName state = StateName.ValueStart;
        int i = 0;
        while (i < text.Length)
        {
            if (state == StateName.QuotedValue)
            {
                if (!string.IsNullOrEmpty(QuoteEscape) && At(text, i, QuoteEscape) && At(text, i + QuoteEscape.Length, EndQuote))
                {
                    value.Append(EndQuote);
                    i += QuoteEscape.Length + EndQuote.Length;
                }
                else if (At(text, i, EndQuote))
                {
                    state = StateName.ValueEnd;
                    i += EndQuote.Length;
                }
                else
                {
                    value.Append(text[i++]);
                }
                continue;
            }
            string delimiter = valueDelimiters.FirstOrDefault(x => At(text, i, x));
            if (delimiter != null)
            {
                row.Add(value.ToString());
                value.Clear();
                state = StateName.ValueStart;
                i += delimiter.Length;
                continue;
            }
            delimiter = lineDelimiters.FirstOrDefault(x => At(text, i, x));
            if (delimiter != null)
            {
                EndRow(rows, row, value);
                row = new List<string>();
                state = StateName.ValueStart;
                i += delimiter.Length;
                continue;
            }
            if (state == StateName.ValueStart && !string.IsNullOrEmpty(StartQuote) && At(text, i, StartQuote))
            {
                state = StateName.QuotedValue;
                i += StartQuote.Length;
                continue;
            }
            value.Append(text[i++]);
            state = StateName.Value;
        }
        EndRow(rows, row, value);
        return FileLoaderRows.Window(rows, skip, limit);
    }

    private static bool At(string text, int index, string part)
    {
        return !string.IsNullOrEmpty(part) && string.CompareOrdinal(text, index, part, 0, part.Length) == 0;
    }

    private static void EndRow(List<List<string>> rows, List<string> row, StringBuilder value)
    {
        row.Add(value.ToString());
        value.Clear();
        if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
    }
}

/// <summary>What the file loaders share: the file's lines and the window of rows asked for.</summary>
internal static class FileLoaderRows
{
    /// <summary>The text split at any of the delimiters (the longest that matches wins); blank lines are dropped.</summary>
    public static List<string> ReadLines(string fileName, Encoding encoding, string[] lineDelimiters)
    {
        string text = File.ReadAllText(fileName, encoding ?? Encoding.UTF8);
        string[] delimiters = lineDelimiters.Where(x => !string.IsNullOrEmpty(x)).OrderByDescending(x => x.Length).ToArray();
        return text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>The rows after the first skip ones, at most limit of them (all for 0).</summary>
    public static List<List<string>> Window(IEnumerable<List<string>> rows, int skip, int limit)
    {
        IEnumerable<List<string>> result = rows.Skip(skip);
        return (limit > 0 ? result.Take(limit) : result).ToList();
    }
}
