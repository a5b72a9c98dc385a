using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace GarreTix.Common.Utils;

/// <summary>
/// Indents the lines of a script by its blocks: a line that matches a block start opens a level,
/// one that matches a block end closes one; a line that does both (Else) stands at the level of
/// its block and opens a new one. Lines are matched, trimmed, as EvaluationType says.
/// </summary>
public class AutoIndenter
{
    public AutoIndenterEvaluationType EvaluationType { get; set; } = AutoIndenterEvaluationType.Initial;
    public bool TrimLines { get; set; }
    public List<string> BlockStarts { get; } = new List<string>();
    public List<string> BlockEnds { get; } = new List<string>();
    public string Indent { get; set; } = "\t";

    public string AutoIndent(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        var result = new StringBuilder();
        int level = 0;
        string[] lines = text.Replace("\r\n", "\n").Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string line = TrimLines ? lines[i].Trim() : lines[i];
            string key = line.Trim();
            if (Matches(key, BlockEnds))
                level = Math.Max(0, level - 1);
            result.Append(key.Length == 0 ? "" : string.Concat(Enumerable.Repeat(Indent, level))).Append(TrimLines ? line : line.TrimStart());
            if (i < lines.Length - 1)
                result.Append(Environment.NewLine);
            if (Matches(key, BlockStarts))
                level++;
        }
        return result.ToString();
    }

    private bool Matches(string line, List<string> patterns) => patterns.Any(pattern => EvaluationType switch
    {
        AutoIndenterEvaluationType.Equals => line == pattern,
        AutoIndenterEvaluationType.StartsWith => line.StartsWith(pattern, StringComparison.Ordinal),
        AutoIndenterEvaluationType.EndsWith => line.EndsWith(pattern, StringComparison.Ordinal),
        AutoIndenterEvaluationType.Contains => line.Contains(pattern),
        _ => Regex.IsMatch(line, pattern)
    });
}
