/*
 * Splits and matches strings against two kinds of simple pattern. Split treats each '*' in the
 * pattern as a hole, and the literal pieces between the holes as delimiters found in order. Match
 * first compiles a brace pattern with BuildPattern into a list of items: literal text, a named
 * value written {name}, and a group written {{name|literal}{name|literal}} whose literals are
 * optional keywords. It then walks that list over the text with a moving start position and
 * collects the results by name in a dictionary of SplittedValue.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElleRen.Utils
{
    /// <summary>
    /// Special string splitter. Used for parsing operation details; also supports
    /// matching against patterns and returning of values of matched pattern items.
    /// </summary>
    public partial class SpecialSplitter
    {
        /// <summary>
        /// Splits the specified text using the specified wildcard pattern.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="pattern">The pattern.</param>
        /// <returns>Splitted text array.</returns>
        public static string[] Split(string text, string pattern)
        {
            List<string> result = new List<string>();

            // RemoveEmptyEntries drops the holes, so "*(*)*" yields the delimiters "(" and ")". A
            // pattern of only asterisks, or an empty one, yields none, and the whole text then
            // comes back as one element, or nothing if the text is empty.
            string[] wildcardCollection = pattern.Split(
                new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);

            int index = 0;

            int newIndex;
            foreach (string wildcard in wildcardCollection)
            {
                newIndex = text.IndexOf(wildcard, index);

                if (newIndex == -1)
                {
                    // A missing delimiter ends splitting: everything left becomes the last piece
                    // and the remaining delimiters are ignored.
                    newIndex = text.Length;
                    result.Add(text.Substring(index, newIndex - index));
                    index = newIndex;
                    break;
                }
                else
                {
                    result.Add(text.Substring(index, newIndex - index));
                    index = newIndex + wildcard.Length;
                }
            }

            // Adds the tail after the last delimiter. Traced: "Foo(int a)" with "*(*)*" gives
            // "Foo" and "int a"; index ends at 10, the text length, so there is no tail. Text that
            // starts with a delimiter yields an empty first piece.
            if (index < text.Length)
            {
                result.Add(text.Substring(index, text.Length - index));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Matches the specified text to the specified pattern and returns
        /// values of matched pattern items.
        /// </summary>
        /// <param name="text">The text to match.</param>
        /// <param name="patternText">The pattern against which the text is matched.</param>
        /// <returns>Dictionary containing splitted values.</returns>
        public static Dictionary<string, SplittedValue> Match(string text,
            string patternText)
        {
            Dictionary<string, SplittedValue> dict = new Dictionary<string, SplittedValue>();

            Pattern pattern = BuildPattern(patternText);

            // startPos is where the next item begins in the text. endPos is where the current
            // non-literal item stops, or -1 when the next item is not literal text and the end
            // must be found from the text itself.
            int startPos = 0;
            int endPos = 0;

            for (int i = 0; i < pattern.Items.Count; ++i)
            {
                IPatternItem item = pattern.Items[i];

                if (item is PatternText)
                {
                    // A literal is located from startPos and skipped. If it is absent, startPos
                    // jumps to the end, so later values become empty strings and later groups
                    // match nothing.
                    startPos = text.IndexOf(((PatternText)item).Text, startPos);
                    if (startPos == -1) startPos = text.Length;
                    else startPos += ((PatternText)item).Text.Length;
                }
                else
                {
                    IPatternItem nextItem;

                    if (i + 1 < pattern.Items.Count)
                    {
                        nextItem = pattern.Items[i + 1];
                    }
                    else
                    {
                        nextItem = null;
                    }

                    // The following literal bounds this item; if that literal is missing, the item
                    // runs to the end of the text.
                    if (nextItem is PatternText)
                    {
                        endPos = text.IndexOf(((PatternText)nextItem).Text, startPos);
                        if (endPos == -1) endPos = text.Length;
                    }
                    else if (nextItem == null)
                    {
                        endPos = text.Length;
                    }
                    else
                    {
                        // Two non-literal items in a row: the end is worked out below, from the
                        // consumed keywords for a group or from the next delimiter character for a
                        // value.
                        endPos = -1;
                    }

                    if (item is PatternGroup)
                    {
                        string znr = text.Substring(startPos).Trim();

                        int prevLength;

                        // Each pass takes the first value, in declaration order, whose literal
                        // starts the trimmed remainder of the whole text. It records that value,
                        // strips it and starts again, stopping when a pass consumes nothing or the
                        // text runs out. For "public static int Foo" with values public and
                        // static, both are taken and "int Foo" remains.
                        do
                        {
                            prevLength = znr.Length;
                            foreach (PatternValue val in ((PatternGroup)item).Values)
                            {
                                if (val.Pattern.Length <= znr.Length)
                                {
                                    if (znr.StartsWith(val.Pattern))
                                    {
                                        // Whole-token test: "static" matches "static int" but not
                                        // "statical", because there the next character is a
                                        // letter. A literal ending in a symbol, such as "+",
                                        // matches even when a letter follows.
                                        if (val.Pattern.Length == znr.Length
                                            || !Char.IsLetterOrDigit(znr[val.Pattern.Length])
                                            || !Char.IsLetterOrDigit(val.Pattern[val.Pattern.Length - 1]))
                                        {
                                            // Dictionary.Add throws ArgumentException if the same
                                            // name is matched twice, for example when a keyword is
                                            // repeated in the text.
                                            dict.Add(val.Name, new SplittedValue(val.Name, val.Pattern));
                                            znr = znr.Substring(val.Pattern.Length).Trim();
                                            break;
                                        }
                                    }
                                }
                            }
                        } while (prevLength != znr.Length && znr.Length > 0);

                        if (endPos == -1)
                        {
                            // This reduces to the trimmed text length minus what is left
                            // unmatched. In the example above, 21 - 7 gives 14, the index of
                            // "int".
                            endPos = startPos + (text.Trim().Length - startPos - znr.Length);
                        }

                        startPos = endPos;
                    }
                    else if (item is PatternValue)
                    {
                        if (endPos == -1)
                        {
                            // With no literal after it, a value ends at the first of these
                            // delimiter characters. The delimiter is not skipped, so for pattern
                            // "{a}{b}" and text "x y", a is "x" and b is " y".
                            endPos = text.IndexOfAny(
                            new char[] { ' ', '\t', ',', ';', '|', ':', '\'', '"',
                        '!', '?', '-', '_', '(', ')', '[', ']', '/', '\\', '%', '$', '#',
                        '@', '=', '<', '>', '&'}, startPos);
                        }

                        if (endPos == -1)
                        {
                            endPos = text.Length;
                        }

                        string val = text.Substring(startPos, endPos - startPos);
                        string name = ((PatternValue)item).Name;

                        // Only the first value for a name is kept; later items with the same name
                        // are ignored, unlike in groups.
                        if (!dict.ContainsKey(name))
                        {
                            dict.Add(name, new SplittedValue(name, val));
                        }

                        // Traced: "{name}({params})" on "Foo(int a)" gives name "Foo" (ending at
                        // "(" at index 3) and params "int a" (ending at ")" at index 9).
                        startPos = endPos;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Builds the pattern object from its textual representation.
        /// </summary>
        /// <param name="patternText">The pattern text.</param>
        /// <returns>The built pattern.</returns>
        private static Pattern BuildPattern(string patternText)
        {
            Pattern pattern = new Pattern();
            // depth counts open braces: 1 is inside a value or a group, 2 is inside one of a
            // group's entries.
            int depth = 0;
            StringBuilder buffer = new StringBuilder();
            string name = "";
            string valuePattern = "";
            IPatternItem currentItem = null;
            // Set by '{' so that the first character after it decides the item kind; a group is
            // recognised only when that first character follows a second '{'.
            bool isItemStart = false;

            for (int i = 0; i < patternText.Length; ++i)
            {
                char ch = patternText[i];

                if (ch == '{')
                {
                    isItemStart = true;
                    if (buffer.Length > 0)
                    {
                        pattern.Items.Add(new PatternText(buffer.ToString()));
                    }
                    buffer = new StringBuilder();
                    name = "";
                    valuePattern = "";
                    depth++;
                }
                else if (ch == '}')
                {
                    // If a '|' came earlier, the text before it was already taken as the name, so
                    // the buffer now holds the value's literal. Without a '|', the buffer is the
                    // name and the literal stays empty.
                    if (name == "")
                    {
                        name = buffer.ToString();
                    }
                    else
                    {
                        valuePattern = buffer.ToString();
                    }
                    buffer = new StringBuilder();

                    if (currentItem is PatternValue)
                    {
                        ((PatternValue)currentItem).Name = name;
                        ((PatternValue)currentItem).Pattern = valuePattern;
                        pattern.Items.Add(currentItem);
                        currentItem = null;
                    }
                    else if (currentItem is PatternGroup)
                    {
                        // The outer '}' of a group commits it and an inner '}' adds one entry, so
                        // "{{public|+}{private|-}}" gives a group with (public, "+") and (private,
                        // "-").
                        if (depth == 1)
                        {
                            pattern.Items.Add(currentItem);
                            currentItem = null;
                        }
                        else
                        {
                            ((PatternGroup)currentItem).Values.Add(new PatternValue(name, valuePattern));
                        }
                    }
                    depth--;
                }
                else if (ch == '|')
                {
                    name = buffer.ToString();
                    buffer = new StringBuilder();
                }
                else
                {
                    if (isItemStart)
                    {
                        if (currentItem == null)
                        {
                            // A character at depth 1 opens a single value; at depth 2 it opens a
                            // group, whose entries then accumulate until the outer brace closes.
                            if (depth == 1)
                            {
                                currentItem = new PatternValue("", "");
                            }
                            else if (depth == 2)
                            {
                                currentItem = new PatternGroup();
                            }
                        }
                        isItemStart = false;
                    }
                    buffer.Append(ch);
                }
            }

            // Trailing text after the last brace becomes a final literal, such as ")" in
            // "{name}({params})".
            if (buffer.Length > 0)
            {
                pattern.Items.Add(new PatternText(buffer.ToString()));
            }

            return pattern;
        }

        /// <summary>
        /// Splitted value.
        /// </summary>
        public class SplittedValue
        {
            private string name;

            /// <summary>
            /// Gets or sets the name (identifier) of the splitted value.
            /// </summary>
            /// <value>The name (identifier).</value>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            private string value;

            /// <summary>
            /// Gets or sets the splitted value.
            /// </summary>
            /// <value>The value.</value>
            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SplittedValue"/> class.
            /// </summary>
            /// <param name="name">The name (identifier) of the splitted value.</param>
            /// <param name="value">The splitted value.</param>
            public SplittedValue(string name, string value)
            {
                this.name = name;
                this.value = value;
            }
        }

        /// <summary>
        /// Represents a wildcard pattern.
        /// </summary>
        private class Pattern
        {
            private List<IPatternItem> items = new List<IPatternItem>();

            public List<IPatternItem> Items
            {
                get { return items; }
                set { items = value; }
            }
        }

        /// <summary>
        /// Represents a non-wildcard pattern part.
        /// </summary>
        private class PatternText : IPatternItem
        {
            private string text;

            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            public PatternText(string text)
            {
                this.text = text;
            }
        }

        /// <summary>
        /// Represents a wildcard pattern value part.
        /// </summary>
        private class PatternValue : IPatternItem
        {
            private string name;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// Within a group, this is the keyword the text must start with; Match never reads it
            /// for a top-level value.
            /// </summary>
            private string pattern;

            public string Pattern
            {
                get { return pattern; }
                set { pattern = value; }
            }

            public PatternValue(string name, string pattern)
            {
                this.name = name;
                this.pattern = pattern;
            }
        }

        /// <summary>
        /// Represents a wildcard pattern group.
        /// </summary>
        private class PatternGroup : IPatternItem
        {
            private List<PatternValue> values = new List<PatternValue>();

            public List<PatternValue> Values
            {
                get { return values; }
                set { values = value; }
            }
        }
    }
}
