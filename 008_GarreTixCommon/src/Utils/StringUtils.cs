/*
 * Collects stateless string helpers: whitespace and line-break cleanup, case conversion, searches
 * that skip nested regions, indentation detection and measurement, delimiter guessing for
 * splitting, GDI-measured word wrapping, wildcard matching and splitting SQL scripts into batches.
 * The only shared state is read-only: three precompiled regexes and a digit array. ToCamelCase and
 * ToPascalCase both build on CapitalizeFirstLetterAndRestToLower. SmartSplit and SplitTable both
 * rely on FindMostCommonChar to choose a delimiter, and GetFirstLines and SplitTable build on
 * SplitLines. No method depends on another being called first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using GarreTix.Common.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace GarreTix.Common.Utils;

public static class StringUtils
{
    /// <summary>
    /// Only the regex on the next line uses these options.
    /// </summary>
    private static readonly RegexOptions options = RegexOptions.None;

    /// <summary>
    /// Matches runs of two or more whitespace characters, and \s includes tabs and line breaks.
    /// RemoveMultipleSpaces turns each run into one space, so "a  \t b" becomes "a b", while a
    /// single tab or newline is left as it is.
    /// </summary>
    private static readonly Regex regex = new Regex("[\\s]{2,}", options);

    /// <summary>
    /// The alternation also matches one "\n" on its own, so Compact turns every line feed into a
    /// space, not just long whitespace runs.
    /// </summary>
    private static readonly Regex regex2 = new Regex("([\\s]{2,}|[\\n])", RegexOptions.Multiline);

    /// <summary>
    /// Used by RemoveAllWhitespaces to delete every whitespace run completely.
    /// </summary>
    private static readonly Regex removeAllWhispacesRegex = new Regex(@"\s+", RegexOptions.Multiline);

    /// <summary>
    /// ContainsNumber searches for these ASCII digits only, so digits from other scripts are not
    /// detected.
    /// </summary>
    private static char[] numbers = new char[]
        { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

    /// <summary>
    /// A null input gives null instead of an exception. Any other value has leading and trailing
    /// whitespace removed.
    /// </summary>
    public static string TryTrim(string value)
    {
        if (value == null)
        {
            return null;
        }

        return value.Trim();
    }

    /// <summary>
    /// Line-break characters are deleted without putting a space in their place, so "a\r\nb"
    /// becomes "ab". A null text throws NullReferenceException, unlike RemoveAllLines.
    /// </summary>
    public static string AdjustToOneLine(string text)
    {
        return text.Replace("\n", "").Replace("\r", "");
    }

    /// <summary>
    /// Returns the first maximumLength characters. With "abcdef" and 3 the result is "abc", and a
    /// string that is already short enough comes back unchanged. A negative length fails the first
    /// check and makes Substring throw ArgumentOutOfRangeException.
    /// </summary>
    public static string Truncate(this string text, int maximumLength)
    {
        if (text.Length <= maximumLength)
        {
            return text;
        }

        return text.Substring(0, maximumLength);
    }

    /// <summary>
    /// Uses a WinForms RichTextBox as the RTF parser and reads back its plain Text. Any exception
    /// from creating the control or assigning the Rtf is swallowed, and the method returns an empty
    /// string.
    /// </summary>
    public static string ConvertRtfToText(string rtf)
    {
        try
        {
            var control = new RichTextBox();
            control.Rtf = rtf;
            return control.Text;
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// Splits on single spaces only, lowercases the first word fully and joins the rest after
    /// CapitalizeFirstLetterAndRestToLower with no separator, so "hello WORLD foo" becomes
    /// "helloWorldFoo". Empty pieces from doubled spaces add nothing. Tabs stay inside words.
    /// Casing follows the current culture.
    /// </summary>
    public static string ToCamelCase(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        var result = new StringBuilder();

        var values = text.Split(' ');

        bool first = true;
        foreach (var value in values)
        {
            if (first)
            {
                result.Append(value.ToLower());
                first = false;
            }
            else
            {
                result.Append(CapitalizeFirstLetterAndRestToLower(value));
            }
        }

        return result.ToString();
    }

    /// <summary>
    /// Returns the length of the longest proper prefix of searchedText that text ends with. For
    /// text "abcde" and searchedText "defg", i=3 tests "def" and fails, then i=2 tests "de" and
    /// succeeds, giving 2. The loop starts at Length-1, so a full match of searchedText is never
    /// reported. An empty searchedText skips the loop and returns 0.
    /// </summary>
    public static int EndsWithStartOf(string text, string searchedText)
    {
        for (int i = searchedText.Length - 1; i >= 0; i--)
        {
            if (text.EndsWith(searchedText.Substring(0, i)))
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Uppercases the first character and lowercases all the others, so "mIXED" becomes "Mixed". A
    /// one-character string is simply uppercased, and null or empty input is returned as it is.
    /// </summary>
    public static string CapitalizeFirstLetterAndRestToLower(string part)
    {
        if (part == null)
        {
            return null;
        }

        if (part.Length == 0)
        {
            return string.Empty;
        }
        else if (part.Length > 1)
        {
            return part.Substring(0, 1).ToUpper() + part.Substring(1).ToLower();
        }
        else
        {
            return part.ToUpper();
        }
    }

    /// <summary>
    /// Only the first character changes and the rest keeps its casing, so "hELLO" becomes "HELLO".
    /// </summary>
    public static string CapitalizeFirstLetter(string part)
    {
        if (part == null)
        {
            return null;
        }

        if (part.Length == 0)
        {
            return string.Empty;
        }

        if (part.Length > 1)
        {
            return part.Substring(0, 1).ToUpper() + part.Substring(1);
        }

        return part.ToUpper();
    }

    /// <summary>
    /// Split and Join together replace each single space with a hyphen, so "a  b" becomes "a--b"
    /// because the empty piece between the two spaces is kept.
    /// </summary>
    public static string ToHyphened(string text)
    {
        var values = text.Split(' ');
        return string.Join("-", values);
    }

    /// <summary>
    /// Every space-separated word is capitalized and the words are joined, so "hello world" becomes
    /// "HelloWorld".
    /// </summary>
    public static string ToPascalCase(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        var result = new StringBuilder();

        foreach (var value in text.Split(' '))
        {
            result.Append(CapitalizeFirstLetterAndRestToLower(value));
        }

        return result.ToString();
    }

    /// <summary>
    /// Counts occurrences of Environment.NewLine and adds one. A trailing break therefore adds an
    /// empty final line: on Windows, "a\r\nb\r\n" gives 3. Breaks in any other form are not
    /// counted. Null or whitespace-only text gives 0.
    /// </summary>
    public static int CountLines(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return 0;
        }

        int lineCount = 0;
        int index = 0;
        // Moving index forward by one, not by the length of the newline, is enough here: the
        // search resumes inside the matched "\r\n" at the '\n', where no new match can start.
        while ((index = text.IndexOf(Environment.NewLine, index)) != -1)
        {
            ++lineCount;
            ++index;
        }

        return lineCount + 1;
    }

    /// <summary>
    /// Same as ToHyphened but with underscores: every single space becomes one underscore.
    /// </summary>
    public static string ToUnderscored(string text)
    {
        var values = text.Split(' ');
        return string.Join("_", values);
    }

    /// <summary>
    /// Keeps only letters and digits. The first character of each run after a non-alphanumeric
    /// character is uppercased and the rest are lowercased, so "my-first_ID 2x" becomes
    /// "MyFirstId2x". Because the flag starts as true, the first kept character is always
    /// uppercased.
    /// </summary>
    public static string GetAlphaNumericId(string text)
    {
        StringBuilder result = new StringBuilder();

        bool first = true;

        foreach (char c in text)
        {
            if (char.IsLetterOrDigit(c))
            {
                if (first)
                {
                    result.Append(char.ToUpper(c));
                    first = false;
                }
                else
                {
                    result.Append(char.ToLower(c));
                }
            }
            else
            {
                first = true;
            }
        }

        return result.ToString();
    }

    public static string RemoveMultipleSpaces(string text)
    {
        text = regex.Replace(text, " ");

        return text;
    }

    /// <summary>
    /// "a\r\nb" becomes "a b" because "\r\n" is a two-character whitespace run and is replaced
    /// once. A lone "\n" also becomes a space.
    /// </summary>
    public static string Compact(string text)
    {
        text = regex2.Replace(text, " ");

        return text;
    }

    public static string RemoveAllWhitespaces(string text)
    {
        if (text == null)
        {
            return null;
        }

        return removeAllWhispacesRegex.Replace(text, string.Empty);
    }

    /// <summary>
    /// Same result as AdjustToOneLine, except that null comes back as null.
    /// </summary>
    public static string RemoveAllLines(string text)
    {
        if (text == null)
        {
            return null;
        }

        return text.Replace("\n", "").Replace("\r", "");
    }

    /// <summary>
    /// Finds character index with ignoring sub parts / when does not want to search in something '...' and in there are the same characters
    /// </summary>
    /// <param name="value">Processed text</param>
    /// <param name="searchingChar">Searched character</param>
    /// <param name="nestingChar">Reprezentation of nesting ( as in code {, [ etc.)</param>
    /// <param name="unnestingChar">Ends nesting character ('{' and 'unnestingChar' = '}' ... "{}")</param>
    /// <param name="start">Starting index</param>
    /// <returns>Index of character</returns>
    public static int IndexOfWithIgnoredNesting(string value, char searchingChar, char nestingChar,
        char unnestingChar, int start)
    {
        // Depth of nesting. A match counts only at depth 0, and the check comes before the depth
        // update, so a searchingChar equal to nestingChar is found at the opener itself. A closer
        // at depth 0 keeps the depth at 0. For "a(b,c),d", searching ',' with '(' and ')' from 0
        // skips index 3 and returns 6.
        int counter = 0;

        for (var i = start; i < value.Length; i++)
        {
            char c = value[i];
            if (counter == 0 && searchingChar == c)
            {
                return i;
            }

            if (c == nestingChar)
            {
                counter++;
            }
            else if (c == unnestingChar)
            {
                counter = Math.Max(counter - 1, 0);
            }
        }

        return -1;
    }

    /// <summary>
    /// Finds character index with ignoring sub parts / when does not want to search in something '...' and in there are the same characters
    /// </summary>
    /// <param name="value">Processed text</param>
    /// <param name="searchingChar">Searched character</param>
    /// <param name="nestingChar">Reprezentation of nesting ( as in code {, [ etc.)</param>
    /// <param name="unnestingChar">Ends nesting character ('{' and 'unnestingChar' = '}' ... "{}")</param>
    /// <param name="start">Starting index</param>
    /// <returns>Index of character</returns>
    public static int LastIndexOfWithIgnoredNesting(string value, char searchingChar, char nestingChar,
        char unnestingChar, int start)
    {
        // The scan runs from right to left, so closers are met first. For bracket pairs the caller
        // passes the closing character as nestingChar and the opening one as unnestingChar. For
        // "a,(b,c)" with ')' and '(' from 6, the comma at 4 lies at depth 1, and the method
        // returns 1. start must be below value.Length.
        int counter = 0;

        for (var i = start; i >= 0; i--)
        {
            char c = value[i];
            if (counter == 0 && searchingChar == c)
            {
                return i;
            }

            if (c == nestingChar)
            {
                counter++;
            }
            else if (c == unnestingChar)
            {
                counter = Math.Max(counter - 1, 0);
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns true as soon as any ASCII digit appears anywhere in the text.
    /// </summary>
    public static bool ContainsNumber(string text)
    {
        return text.IndexOfAny(numbers) != -1;
    }

    /// <summary>
    /// Adds up the width of the leading whitespace, with tabs counting spacesForTab and spaces
    /// counting 1, and stops at the first other character. "\t  x" with the default gives 6. A line
    /// made only of whitespace returns its full width.
    /// </summary>
    public static int GetTabOrSpaceIndentSize(string text, int spacesForTab = 4)
    {
        int result = 0;

        for (var i = 0; i < text.Length; i++)
        {
            switch (text[i])
            {
                case '\t':
                    result += spacesForTab;
                    break;
                case ' ':
                    result += 1;
                    break;
                default:
                    return result;
            }
        }

        return result;
    }

    /// <summary>
    /// Return mostly used indential symbol from text
    /// </summary>
    /// <param name="lines">Processed text</param>
    /// <returns>Identified indentation symbol</returns>
    public static char IdentifyIndentSymbol(string[] lines)
    {
        // Maps each candidate character to a score. For each line, index is the length of the run
        // of its first character. If the line begins with whitespace, the run of the first visible
        // character is added as well. That total goes to both characters. "    foo" adds 5 to ' '
        // and 5 to 'f', while "foo" adds 1 to 'f' only. A line made of one repeated character adds
        // nothing.
        var d = new Dictionary<char, int>();

        //// compute indent symbols
        foreach (var line in lines)
        {
            if (line.Length > 0)
            {
                //// compute distance from some indent
                int index = 0;
                char last = line[0];
                foreach (var sc in line)
                {
                    if (last != sc)
                    {
                        break;
                    }

                    index++;
                }

                if (index < line.Length)
                {
                    var trimedLineStart = line.TrimStart();
                    char c = trimedLineStart[0];
                    if (c != last)
                    {
                        //// compute distance from some indent
                        foreach (var sc in trimedLineStart)
                        {
                            if (c != sc)
                            {
                                break;
                            }

                            index++;
                        }

                        if (!d.ContainsKey(c))
                        {
                            d.Add(c, 0);
                        }

                        d[c] += index;
                    }

                    if (!d.ContainsKey(last))
                    {
                        d.Add(last, 0);
                    }

                    d[last] += index;
                }
            }
        }

        var sorted = d.OrderByDescending(x => x.Value).ToList();

        // The default value for an empty dictionary is harmless, because the empty case returns
        // before mostFrequent is read.
        var mostFrequent = sorted.FirstOrDefault();

        //// if there are no indents
        if (d.Count == 0)
        {
            return ' ';
        }

        //// only one symbol
        if (d.Count == 1)
        {
            if (char.IsLetterOrDigit(mostFrequent.Key))
            {
                // Integer halving means that with 5 lines a lone letter or digit needs a score
                // above 2. Otherwise the text is treated as having no indentation, and a space is
                // returned.
                if (mostFrequent.Value > lines.Length / 2)
                {
                    return mostFrequent.Key;
                }
                else
                {
                    return ' ';
                }
            }
            else
            {
                return mostFrequent.Key;
            }
        }

        //// two symbols
        if (d.Count > 1)
        {
            //// good if first is not letter or digit
            //// sometimes";" is first and secont is letter/digit x.Value > mostFrequent.Value / 4
            foreach (var element in d.Where(x => x.Value > mostFrequent.Value / 4).OrderByDescending(x => x.Value))
            {
                if (!char.IsLetterOrDigit(element.Key))
                {
                    return element.Key;
                }
            }

            // This point is reached only when every candidate above the threshold is a letter or
            // digit. The top key must then beat the second by more than half of all scores. With
            // 'x'=20, 'y'=4, ';'=3 the threshold is 5, so only 'x' qualifies. Since 20-4=16 and 16
            // is more than 27/2=13, 'x' is returned.
            var second = sorted.Skip(1).FirstOrDefault();

            int sum = sorted.Sum(x => x.Value);

            //// if not first or first has not much more that second
            if (mostFrequent.Value - second.Value > sum / 2)
            {
                return mostFrequent.Key;
            }
            else
            {
                return ' ';
            }
        }

        return ' ';
    }

    /// <summary>
    /// SplitLines drops empty entries, so blank lines are neither counted nor kept. The first count
    /// non-blank lines are joined again with Environment.NewLine.
    /// </summary>
    public static string GetFirstLines(string text, int count)
    {
        string[] lines = SplitLines(text);
        return string.Join(Environment.NewLine, lines.Take(count));
    }

    /// <summary>
    /// When indentSymbol is not whitespace, leading whitespace is removed first, so the symbols are
    /// counted after any spaces. A whitespace symbol is counted from the very start of the line.
    /// The run length is divided with integer division: "      x" with ' ' and size 4 gives 1. A
    /// size of 0 throws DivideByZeroException.
    /// </summary>
    public static int GetIndentOffset(string line, char indentSymbol, int indentationSize = 1)
    {
        if (indentSymbol.ToString().Trim().Length > 0)
        {
            line = line.TrimStart();
        }

        int num = 0;
        foreach (var c in line)
        {
            if (c != indentSymbol)
            {
                break;
            }

            num++;
        }

        return num / indentationSize;
    }

    /// <summary>
    /// Uses the same rule as GetIndentOffset but returns what comes after the run. For a visible
    /// symbol, the leading whitespace is dropped too, so "  &gt;&gt; text" with '&gt;' becomes "
    /// text".
    /// </summary>
    public static string RemoveIndentSymbols(string line, char indentSymbol)
    {
        if (indentSymbol.ToString().Trim().Length > 0)
        {
            line = line.TrimStart();
        }

        int offset = 0;
        foreach (var c in line)
        {
            if (c != indentSymbol)
            {
                break;
            }

            offset++;
        }

        return line.Substring(offset);
    }

    /// <summary>
    /// Convert new lines to Environment.NewLine type
    /// </summary>
    /// <param name="value">Processed text</param>
    /// <param name="newLine">Target new line type</param>
    /// <returns>Text with new lines</returns>
    public static string FixLines(string value, string newLine = null)
    {
        // Order matters here. Turning "\r\n" into "\n" first keeps the pair from becoming two line
        // feeds in the next step, and then each lone "\r" is turned into "\n" before every "\n" is
        // swapped for the target. With "\r\n" as the target, "a\r\nb\rc" becomes "a\r\nb\r\nc".
        if (newLine == null)
        {
            newLine = Environment.NewLine;
        }

        if (value.Contains("\r\n"))
        {
            value = value.Replace("\r\n", "\n");
        }

        if (value.Contains('\r'))
        {
            value = value.Replace('\r', '\n');
        }

        return value.Replace("\n", newLine);
    }

    /// <summary>
    /// The text is trimmed before the check, so a non-blank result is returned trimmed even when it
    /// has no quotes. One pair of enclosing double quotes is removed and the inner spacing is kept,
    /// so `  " a " ` becomes ` a `. Blank input is returned as it is.
    /// </summary>
    public static string RemoveStarEndQuotes(this string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        text = text.Trim();
        if (text.StartsWith("\"") && text.EndsWith("\""))
        {
            return text.Substring(1, text.Length - 2);
        }

        return text;
    }

    public static bool IsQuoted(string text)
    {
        // Length > 2 requires at least one character between the delimiters, so `""` and `"x` give
        // false. The four methods after this one use the same rule with their own delimiters.
        return text.Length > 2 && text.StartsWith("\"") && text.EndsWith("\"");
    }

    public static bool IsInParentheses(string text)
    {
        return text.Length > 2 && text.StartsWith("(") && text.EndsWith(")");
    }

    public static bool IsInBrackets(string text)
    {
        return text.Length > 2 && text.StartsWith("[") && text.EndsWith("]");
    }

    public static bool IsInBraces(string text)
    {
        return text.Length > 2 && text.StartsWith("{") && text.EndsWith("}");
    }

    /// <summary>
    /// Checks if text is in colons
    /// </summary>
    /// <param name="text">Colons</param>
    /// <returns>Colons are presented or not</returns>
    public static bool IsBetweenColons(string text)
    {
        return text.Length > 2 && text.StartsWith(":") && text.EndsWith(":");
    }

    /// <summary>
    /// Remove parentheses for  parameters
    /// </summary>
    /// <param name="text">Parameter string</param>
    /// <returns>Clear string</returns>
    public static string RemoveFirstAndLastChar(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        // Any first and last characters are removed, with no check of what they are, so "(a)"
        // becomes "a". A non-blank input must therefore have at least two characters.
        return text.Substring(1, text.Length - 2);
    }

    /// <summary>
    /// Convert object to string (null = "")
    /// </summary>
    /// <param name="obj">Any metadatas</param>
    /// <returns>Converted string value</returns>
    public static string ToString(object obj, string defaultValue = "")
    {
        // defaultValue is used only for null. Any other object, including an empty string, goes
        // through its own ToString.
        if (obj == null)
        {
            return defaultValue;
        }

        return obj.ToString();
    }

    /// <summary>
    /// Split text with new lines
    /// </summary>
    /// <param name="value">Processed text</param>
    /// <returns>Lines</returns>
    public static string[] SplitLines(this string value)
    {
        if (value == null)
        {
            return null;
        }

        // Because empty entries are removed, blank lines disappear, so "a\n\nb" gives ["a","b"].
        // This also covers "\r\n" on platforms where NewLine is "\n": the two parts are split
        // separately and the empty piece between them is dropped. Lines that hold only spaces are
        // kept.
        return value.Split(new string[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
    }

    public static string[] SmartSplit(string value)
    {
        if (value == null)
        {
            return null;
        }

        // Counts each candidate delimiter in the text. A count of 0 means no candidate occurs at
        // all, and the text is then split on spaces. When a line break wins, every line-break form
        // is split on. For "a,b;c,d", ',' wins with 2 and the result is ["a","b;c","d"].
        var res = FindMostCommonChar(value, '\n', '\r', ',', ';', '-', '/', '\\', '&', '\t', '>', '<', '|');

        if (res.Item2 == 0)
        {
            return value.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
        }

        if (res.Item1 == '\n' || res.Item1 == '\r')
        {
            return value.Split(new string[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
        }

        return value.Split(new char[] { res.Item1 }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Counts only the candidate characters and returns the most frequent one with its count.
    /// Dictionary.Add throws if a candidate is listed twice. OrderByDescending is stable, so ties
    /// keep the dictionary's enumeration order. A non-empty chars list always yields a tuple, even
    /// when every count is 0.
    /// </summary>
    private static Tuple<char, int> FindMostCommonChar(string text, params char[] chars)
    {
        var dictionary = new Dictionary<char, int>();

        foreach (var c in chars)
        {
            dictionary.Add(c, 0);
        }

        foreach (var c in text)
        {
            if (dictionary.ContainsKey(c))
            {
                dictionary[c]++;
            }
        }

        return (from x in dictionary.OrderByDescending(x => x.Value)
            select new Tuple<char, int>(x.Key, x.Value)).FirstOrDefault();
    }

    /// <summary>
    /// Counts maximal runs of letters and digits, and every other character ends a word. "it's
    /// 2-way" gives 4: it, s, 2 and way.
    /// </summary>
    public static int CountWords(this string text)
    {
        bool inWords = false;
        int count = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsLetterOrDigit(text[i]))
            {
                if (!inWords)
                {
                    inWords = true;
                    count++;
                }
            }
            else if (inWords)
            {
                inWords = false;
            }
        }

        return count;
    }

    public static string InvertCase(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        // Characters that are not lowercase go through ToLower, so uppercase letters flip and
        // digits or symbols stay as they are. "aBc1" becomes "AbC1".
        var chars = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsLower(text[i]))
            {
                chars.Append(char.ToUpper(text[i]));
            }
            else
            {
                chars.Append(char.ToLower(text[i]));
            }
        }

        return chars.ToString();
    }

    /// <summary>
    /// Get free name for any use (query, column, table etc.)
    /// </summary>
    /// <param name="basicName">First part of name</param>
    /// <param name="usedNames">List of used names</param>
    /// <returns>Free (unused) name</returns>
    public static string GetFreeName(string basicName, IEnumerable<string> usedNames)
    {
        // Tries basicName and then basicName2, basicName3 and so on until a name is not in the
        // set. With {"Query","Query2"} used, the result is "Query3". Comparison is case-sensitive
        // because the HashSet uses the default comparer.
        var count = 1;
        var name = basicName;
        var used = new HashSet<string>(usedNames.Distinct());

        while (used.Contains(name))
        {
            count++;
            name = basicName + count;
        }

        return name;
    }

    public static string ToInvariantString(this object value)
    {
        // IFormattable values such as numbers and dates are formatted with the invariant culture,
        // so 1.5 gives "1.5" whatever the current culture. A null value fails the cast and then
        // gives null.
        var formattable = value as IFormattable;
        if (formattable != null)
        {
            return formattable.ToString(null, CultureInfo.InvariantCulture);
        }

        if (value == null)
        {
            return null;
        }

        return value.ToString();
    }

    public static int GetApproximateMaximumCharNumber(Font font, float width, float height)
    {
        // A 1x1 bitmap supplies a Graphics object just for measuring. The width of a 72-character
        // sample gives an average character width. If the sample measures 720 by 15, then width
        // 200 fits 20 characters per line and height 50 fits 3 lines, giving 60. At least one line
        // is always assumed.
        using (Image image = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                var text = "ABCDEFGH IJKLMNOPQ RSTUVWXYZ abcdefgh ijklmnopq rstuvwxyz 0123456789 .,-";
                SizeF s = g.MeasureString(text, font);
                int lineMaxNum = (int)Math.Floor(width / (s.Width / text.Length));
                var linesMaxNum = Math.Max((int)Math.Floor(height / s.Height), 1);

                return lineMaxNum * linesMaxNum;
            }
        }
    }

    /// <summary>
    /// Adds new lines to text with smaller lines if not found
    /// </summary>
    public static string AddLinesToText(string text, Font font, int maximumWidth)
    {
        // Creates a temporary Graphics object from a 1x1 bitmap, passes it to the IGraphics
        // overload as a GdiGraphics and discards the measured width.
        using (Bitmap image = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                return AddLinesToText(new GdiGraphics(g), text, font, maximumWidth, out _);
            }
        }
    }

    public static string AddLinesToText(this IGraphics g, string text, Font font, int maximumWidth, out float foundMaxWidth)
    {
        // Greedy word wrap on single spaces. If the whole text is narrower than maximumWidth, it
        // is returned unchanged and foundMaxWidth stays 0. Otherwise each word is measured
        // together with the current line, and when the result is too wide the line is output and a
        // new one starts with that word. Output lines keep a trailing space and end with
        // AppendLine.
        foundMaxWidth = 0;

        //// is fit all to one line
        if (g.MeasureString(text, font).Width < maximumWidth)
        {
            return text;
        }

        var result = new StringBuilder();
        var line = new StringBuilder();
        var values = text.Split(' ');

        float lastWidth = 0;

        foreach (var value in values)
        {
            float width = g.MeasureString(line.ToString() + value, font).Width;
            if (width > maximumWidth)
            {
                // lastWidth is the measured width of the line just before the word that
                // overflowed, so foundMaxWidth is the widest line that was output. The final line
                // written after the loop is not included.
                foundMaxWidth = Math.Max(lastWidth, foundMaxWidth);
                result.AppendLine(line.ToString());
                line.Clear();
            }

            line.Append(value);
            line.Append(" ");

            lastWidth = width;
        }

        if (line.Length > 0)
        {
            result.AppendLine(line.ToString());
        }

        return result.ToString();
    }

    /// <summary>
    /// Converts the wildcard to a <see cref="Regex" /> pattern.
    /// </summary>
    /// <param name="pattern">The wildcard pattern to convert.</param>
    /// <returns>A regular expression equivalent of the given wildcard.</returns>
    public static string WildcardToRegex(string pattern)
    {
        // Regex.Escape turns '*' into "\*" and '?' into "\?". Those escapes are replaced with ".*"
        // and ".", and the anchors force a match of the whole string, so "*.txt" becomes
        // "^.*\.txt$".
        return "^" + Regex.Escape(pattern).
            Replace(@"\*", ".*").
            Replace(@"\?", ".") + "$";
    }

    public static bool CheckWildcardPattern(string text, string pattern)
    {
        // A new case-sensitive Regex is built on every call.
        Regex regex = new Regex(WildcardToRegex(pattern));
        return regex.IsMatch(text);
    }

    public static List<List<string>> SplitTable(this string text, string separator = null)
    {
        // SplitLines removes blank lines, so each remaining line becomes one row. Cells are split
        // with StringSplitOptions.None, which keeps empty cells so that columns stay in place:
        // "a,,b" gives ["a","","b"].
        var result = new List<List<string>>();
        var lines = SplitLines(text);

        if (separator == null) //// no delimiter, find matched using lines
        {
            var separators = new[] { '\n', '\r', ',', ';', '-', '/', '\\', '&', '\t', '>', '<', '|' };

            var dictionary = new Dictionary<char, int>();

            foreach (var line in lines)
            {
                // Each line votes for its own most frequent candidate character, and the character
                // with the most votes becomes the separator for every line.
                var sep = FindMostCommonChar(line, separators).Item1;

                if (!dictionary.ContainsKey(sep))
                {
                    dictionary.Add(sep, 0);
                }

                dictionary[sep]++;
            }

            var maxKey = dictionary.OrderByDescending(x => x.Value).Select(x => x.Key).FirstOrDefault();

            separator = maxKey.ToString();
        }

        foreach (var line in lines)
        {
            string[] lineValues;
            // "\0" is the char default when no lines exist, and a caller can also pass it on
            // purpose. In that case cells are split on single spaces.
            if (separator == "\0")
            {
                lineValues = line.Split(new[] { " " }, StringSplitOptions.None);
            }
            else if (separator == "\n" || separator == "\r")
            {
                lineValues = line.Split(new[] { Environment.NewLine, "\n", "\r" },
                    StringSplitOptions.None);
            }
            else
            {
                lineValues = line.Split(new[] { separator }, StringSplitOptions.None);
            }

            result.Add(lineValues.ToList());
        }

        return result;
    }

    public static string RemoveSymbolsAndPunctuations(string text)
    {
        // Drops characters in the Unicode symbol and punctuation categories and keeps letters,
        // digits and whitespace, so "a+b, c!" becomes "ab c".
        var sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (!char.IsSymbol(c) && !char.IsPunctuation(c))
            {
                sb.Append(c);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Checks if words at text start with leter at start string
    /// </summary>
    /// <param name="text">Checked text</param>
    /// <param name="firstLetters">Lets where method search words</param>
    /// <returns>Is check ok</returns>
    public static bool AreFirstLettersMatched(string text, string firstLetters)
    {
        // Split() with no arguments splits on whitespace. The first character of each word forms
        // an acronym, which is then searched for firstLetters with a case-sensitive test. "Get
        // Free Name" with "FN" gives "GFN" and returns true.
        string[] wordsFromText = text.Split();

        var sb = new StringBuilder();
        foreach (var word in wordsFromText)
        {
            if (word.Length > 0)
            {
                sb.Append(word[0]);
            }
        }

        return sb.ToString().Contains(firstLetters);
    }

    public static bool AreWordPartsMatched(string text, string searchedWords, bool ignoreCase = false)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return false;
        }

        if (ignoreCase)
        {
            text = text.ToLower();
            searchedWords = searchedWords.ToLower();
        }

        // Each distinct search term must appear as a substring of its own text word. Each text
        // word uses up at most one term, the first one in list order that it contains. "order
        // items" matches "ord item", but "order" with "or ord" uses up "or" and leaves "ord", so
        // the result is false. Blank text always gives false.
        var searchedWordsList = searchedWords.Split().Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();

        var textWords = text.Split();

        foreach (var word in textWords)
        {
            var wordPart = searchedWordsList.FirstOrDefault(x => word.Contains(x));
            if (wordPart != null)
            {
                searchedWordsList.Remove(wordPart);
            }
        }

        return searchedWordsList.Count == 0;
    }

    /// <summary>
    /// Add natural to text with new lines on naural breakes - ToCamelCase to ToCamel Case
    /// </summary>
    /// <param name="text">Proccessed text</param>
    /// <returns>Natural text</returns>
    public static string AddNaturalBreaks(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        var sb = new StringBuilder();
        var state = NaturalBreakParserState.None;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (char.IsLetter(c))
            {
                if (char.IsUpper(c))
                {
                    if (state == NaturalBreakParserState.LowerCase || state == NaturalBreakParserState.Number)
                    {
                        sb.Append("\u200B");
                    }

                    if (state == NaturalBreakParserState.FirstUpperCase ||
                        state == NaturalBreakParserState.OtherUpperCases)
                    {
                        state = NaturalBreakParserState.OtherUpperCases;
                    }
                    else
                    {
                        state = NaturalBreakParserState.FirstUpperCase;
                    }
                }
                else
                {
                    if (state == NaturalBreakParserState.OtherUpperCases)
                    {
                        sb.Append("\u200B");
                    }

                    state = NaturalBreakParserState.LowerCase;
                }
            }
            else if (char.IsPunctuation(c))
            {
                state = NaturalBreakParserState.Separator;
                sb.Append("\u200B");
            }
            else if (char.IsDigit(c))
            {
                if (state != NaturalBreakParserState.Number)
                {
                    sb.Append("\u200B");
                }

                state = NaturalBreakParserState.Number;
            }
            else if (char.IsWhiteSpace(c))
            {
                state = NaturalBreakParserState.Space;
            }

            sb.Append(c);
        }

        return sb.ToString();
    }

    public static string TrimLines(string text)
    {
        // Only leading and trailing CR and LF characters are removed. Spaces and tabs next to them
        // stay.
        return text.Trim(new char[] { '\n', '\r' });
    }

    public static IEnumerable<string> SplitSqlScript(string script)
    {
        // Every CR and LF is turned into "\n" so that the multiline ^ and $ anchors in the split
        // pattern line up with each line end.
        script = Regex.Replace(script, @"(\n|\r|\n\r|\r\n)", "\n");

        // A line holding only GO, in any case, with optional spaces or tabs, an optional count and
        // an optional "--" comment, separates batches, and the GO line itself is dropped. Blank
        // batches are skipped and each batch is trimmed of spaces and line feeds. "SELECT
        // 1\nGO\nSELECT 2\ngo 5 -- x" gives "SELECT 1" and "SELECT 2".
        return Regex.
            Split(script, @"^[\t ]*GO[\t ]*\d*[\t ]*(?:--.*)?$",
                RegexOptions.Multiline | RegexOptions.IgnoreCase |
                RegexOptions.IgnorePatternWhitespace).
            Where(x => !string.IsNullOrWhiteSpace(x)).
            Select(x => x.Trim(new char[] { ' ', '\n' }));
    }

    public static int GetNextChar(string text, char searchedChar, char nestingChar, char unnestingChar, int startIndex)
    {
        // Unlike IndexOfWithIgnoredNesting, the depth can go below zero. A stray closer therefore
        // hides later matches until an opener brings it back to 0, so "a),b" searched for ',' with
        // '(' and ')' gives -1.
        int nesting = 0;

        for (var i = startIndex; i < text.Length; i++)
        {
            char c = text[i];
            if (c == searchedChar && nesting == 0)
            {
                return i;
            }

            if (c == nestingChar)
            {
                nesting++;
            }
            else if (c == unnestingChar)
            {
                nesting--;
            }
        }

        return -1;
    }

    public static void RemoveEmptyEndLines(List<string> lines)
    {
        // Changes the list in place. Trailing null or whitespace-only entries are removed from the
        // end up to the last line with content, and blank lines in the middle are kept.
        for (var i = lines.Count - 1; i >= 0; i--)
        {
            if (!string.IsNullOrWhiteSpace(lines[i]))
            {
                break;
            }

            lines.RemoveAt(i);
        }
    }

    public static string RemoveNonNumericCharacters(string input)
    {
        if (input == null)
        {
            return null;
        }

        //// here output doesn't have to allocate the same capacity as input
        var output = new StringBuilder();

        // A sign is kept only as the first output character. Only the first '.' is kept, and this
        // is allowed again after the exponent. 'e' or 'E' is kept once, and only right after a
        // digit. Everything else is dropped, so "Price: -1,234.50 USD" becomes "-1234.50", and the
        // 'e' in "Price" is skipped because nothing has been output yet.
        bool hasDecimalPoint = false;
        bool hasExponent = false;

        foreach (char c in input)
        {
            if (char.IsDigit(c))
            {
                output.Append(c);
            }
            else if ((c == '+' || c == '-') && output.Length == 0)
            {
                output.Append(c);
            }
            else if (c == '.' && !hasDecimalPoint)
            {
                output.Append(c);
                hasDecimalPoint = true;
            }
            else if (c == 'e' || c == 'E')
            {
                if (!hasExponent && output.Length > 0 && char.IsDigit(output[output.Length - 1]))
                {
                    output.Append(c);
                    hasExponent = true;
                    hasDecimalPoint = false;
                }
            }
        }

        return output.ToString();
    }

    public static string ObjectNumberToInvariantString(object value)
    {
        // Only decimal, int, float, double and short are formatted with the invariant culture, so
        // 1.5m gives "1.5". Other types, long among them, use their own current-culture ToString,
        // and null gives null.
        if (value is decimal d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }

        if (value is int i)
        {
            return i.ToString(CultureInfo.InvariantCulture);
        }

        if (value is float f)
        {
            return f.ToString(CultureInfo.InvariantCulture);
        }

        if (value is double dValue)
        {
            return dValue.ToString(CultureInfo.InvariantCulture);
        }

        if (value is short s)
        {
            return s.ToString(CultureInfo.InvariantCulture);
        }

        if (value == null)
        {
            return null;
        }

        return value.ToString();
    }

    public static string IndentText(string text, int level, char indentChar = ' ', int indentCharsPerLevel = 4)
    {
        // Empty text and a level of 0 or less come back unchanged before indentCharsPerLevel is
        // checked, so a negative count throws only when level is positive.
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        if (level <= 0)
        {
            return text;
        }

        if (indentCharsPerLevel < 0)
        {
            throw new ArgumentOutOfRangeException("indentCharsPerLevel", "Must be non-negative.");
        }

        if (indentCharsPerLevel == 0)
        {
            return text;
        }

        // Each line gets level times indentCharsPerLevel copies of indentChar. With level 2 and 2
        // per level, "a\nb" gets four spaces before each line. ReadLine accepts "\r", "\n" and
        // "\r\n", and every line is rejoined with Environment.NewLine.
        var indentationSize = level * indentCharsPerLevel;
        var indentationString = new string(indentChar, indentationSize);

        var result = new StringBuilder();

        using (var sr = new StringReader(text))
        {
            string currentLine;
            while ((currentLine = sr.ReadLine()) != null)
            {
                result.Append(indentationString);
                result.AppendLine(currentLine);
            }
        }

        // StringBuilder always ends its last line with Environment.NewLine
        //   but the source text might not end with an EOL.
        // For consistency's sake, we should remove that at the end since we can't know whether it's desired.
        if (!text.EndsWith("\r\n") && !text.EndsWith("\n") && !text.EndsWith("\r") &&
            result.Length >= Environment.NewLine.Length && result.
                ToString(result.Length - Environment.NewLine.Length, Environment.NewLine.Length) ==
            Environment.NewLine)
        {
            // Removes only the terminator that AppendLine added after the last line, so "a\nb"
            // ends in "b" with no break, while "a\n" keeps one trailing break. ReadLine returns no
            // extra empty line after a final break.
            result.Length -= Environment.NewLine.Length;
        }

        return result.ToString();
    }
}
