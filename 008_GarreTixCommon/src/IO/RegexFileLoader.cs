using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace GarreTix.Common.IO;

/// <summary>
/// Reads rows by a regular expression: each match is a row of its groups' values (the whole
/// match where the pattern has no groups), matched in each line (ParseByLines) or in the whole
/// text.
/// </summary>
public class RegexFileLoader : IFileLoader
{
    private readonly string fileName;
    private readonly Encoding encoding;

    public RegexFileLoader(string fileName, Encoding encoding)
    {
        this.fileName = fileName;
        this.encoding = encoding;
    }

    public string[] LineDelimiters { get; set; } = { "\r\n", "\n", "\r" };

    public string RegexPattern { get; set; }

    public bool ParseByLines { get; set; }

    public List<List<string>> Load(int skip = 0, int limit = 0)
    {
        var regex = new Regex(RegexPattern ?? "");
        IEnumerable<string> texts = ParseByLines
            ? FileLoaderRows.ReadLines(fileName, encoding, LineDelimiters)
            : new[] { File.ReadAllText(fileName, encoding ?? Encoding.UTF8) };
        IEnumerable<List<string>> rows = texts.SelectMany(text => regex.Matches(text).Cast<Match>())
            .Select(match => match.Groups.Count > 1
                ? match.Groups.Cast<Group>().Skip(1).Select(x => x.Value).ToList()
                : new List<string> { match.Value });
        return FileLoaderRows.Window(rows, skip, limit);
    }
}
