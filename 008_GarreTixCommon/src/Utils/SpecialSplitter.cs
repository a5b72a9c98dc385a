/*
 * Splits or parses text against small wildcard patterns. Split cuts text around literal pieces
 * separated by '*' markers. Match first turns a brace pattern into an ordered list of items with
 * BuildPattern: literal text, named values and keyword groups. It then walks the text with a
 * single cursor and fills a dictionary keyed by name. Literal items only move the cursor, while
 * each value or group looks at the item after it to decide where it stops. A missing literal never
 * fails the match: the cursor jumps to the end of the text and later values capture empty strings.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GarreTix.Common.Utils
{
    public partial class SpecialSplitter
    {
        /// <summary>
        /// Returns the pieces of text lying before, between and after the literal pieces of
        /// pattern, in order; for text "a-b-c" and pattern "*-*" the only literal is "-", found at
        /// 1, so "a" is added, start moves to 2 and the tail "b-c" is appended.
        /// </summary>
        public static string[] Split(string text, string pattern)
        {
            List<string> group = new List<string>();

            // RemoveEmptyEntries drops the empty strings left by leading, trailing or doubled
            // stars, so pattern "x*" against "xyz" yields an empty first piece followed by "yz".
            string[] parts = pattern.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);

            int start = 0;
            foreach (string part in parts)
            {
                int index = text.IndexOf(part, start);
                // When a literal is missing, the rest of the text becomes the last piece and any
                // later literals are ignored.
                if (index == -1)
                {
                    index = text.Length;
                    group.Add(text.Substring(start, index - start));
                    start = index;
                    break;
                }

                group.Add(text.Substring(start, index - start));
                start = index + part.Length;
            }

            // Text ending exactly with the last literal leaves start at text.Length and adds no
            // empty trailing piece.
            if (start < text.Length)
            {
                group.Add(text.Substring(start, text.Length - start));
            }

            return group.ToArray();
        }

        /// <summary>
        /// Example: "Name: {first} {last}" against "Name: John Smith" skips "Name: " to index 6,
        /// ends first at the space found at 10 giving "John", skips that space and lets last run to
        /// the end giving "Smith".
        /// </summary>
        public static Dictionary<string, SplittedValue> Match(string text, string patternText)
        {
            Dictionary<string, SplittedValue> values = new Dictionary<string, SplittedValue>();

            Pattern pattern = BuildPattern(patternText);

            int textStart = 0, textEnd = 0;

            for (int f = 0; f < pattern.Items.Count; f++)
            {
                IPatternItem item = pattern.Items[f];

                if (item is PatternText)
                {
                    // Searching from textStart keeps literals in order; textEnd is left unchanged
                    // here.
                    textStart = text.IndexOf(((PatternText)item).Text, textStart);
                    if (textStart == -1)
                    {
                        textStart = text.Length;
                    }
                    else
                    {
                        textStart += ((PatternText)item).Text.Length;
                    }
                    continue;
                }
                else
                {
                    IPatternItem next;
                    if (f + 1 < pattern.Items.Count)
                    {
                        next = pattern.Items[f + 1];
                    }
                    else
                    {
                        next = null;
                    }

                    // The end of a capture is the next literal if one follows, the end of the text
                    // if this is the last item, or -1 when another value or group follows directly
                    // with no literal between.
                    if (next is PatternText)
                    {
                        textEnd = text.IndexOf(((PatternText)next).Text, textStart);
                        if (textEnd == -1)
                        {
                            textEnd = text.Length;
                        }
                    }
                    else if (next == null)
                    {
                        textEnd = text.Length;
                    }
                    else
                    {
                        // We know we're next to another group match, find the start
                        // of the next match atom
                        textEnd = -1;
                    }

                    if (item is PatternGroup)
                    {
                        // The group scans all remaining text, trimmed, not only up to textEnd, so
                        // it can consume a run of several keywords.
                        string patt = text.Substring(textStart).Trim();
                        patt = patt.Trim();
                        int origPattLength;
                        do
                        {
                            origPattLength = patt.Length;
                            // Each pass takes the first listed keyword that prefixes patt without
                            // running into a longer word: "b" is rejected before "bold" because
                            // 'b' and 'o' are both letters, but accepted before " i". Passes
                            // repeat until no keyword matches or patt is empty, so "b i rest"
                            // records b, then i, and leaves "rest".
                            foreach (PatternValue val in ((PatternGroup)item).Values)
                            {
                                if (val.Pattern.Length <= patt.Length)
                                {
                                    if (patt.StartsWith(val.Pattern))
                                    {
                                        if (val.Pattern.Length == patt.Length ||
                                            !(Char.IsLetterOrDigit(patt[val.Pattern.Length]) &&
                                            Char.IsLetterOrDigit(val.Pattern[val.Pattern.Length - 1])))
                                        {
                                            // A group entry stores the keyword itself as its
                                            // value; Dictionary.Add throws if that name is already
                                            // in the dictionary.
                                            values.Add(val.Name, new SplittedValue(val.Name, val.Pattern));
                                            patt = patt.Substring(val.Pattern.Length);
                                            patt = patt.Trim();
                                            break;
                                        }
                                    }
                                }
                            }
                        } while (origPattLength != patt.Length && patt.Length > 0);

                        if (textEnd == -1)
                        {
                            // This reduces to text.Trim().Length - patt.Length, the offset where
                            // the unconsumed text starts; for "b i rest" leaving "rest" that is 4.
                            textEnd = textStart + (text.Trim().Length - textStart - patt.Length);
                        }

                        // When textEnd came from a following literal, the cursor moves there
                        // regardless of how much the keywords consumed.
                        textStart = textEnd;
                    }
                    else if (item is PatternValue)
                    {
                        if (textEnd == -1)
                        {
                            // With another capture directly after, this value ends at the first
                            // delimiter character found from textStart.
                            textEnd = text.IndexOfAny(
                                new char[] {
                                    ' ', '\t', ',', ';', '|', ':', '\'',
                                    '"', '!', '?', '-', '_', '(', ')',
                                    '[', ']', '/', '\\', '%', '$', '#',
                                    '@', '=', '<', '>', '&'
                                },
                                textStart);
                        }

                        if (textEnd == -1)
                        {
                            textEnd = text.Length;
                        }

                        string val = text.Substring(textStart, textEnd - textStart);
                        string name = ((PatternValue)item).Name;
                        // The first capture under a name is kept and later ones with the same name
                        // are dropped.
                        if (!values.ContainsKey(name))
                        {
                            values.Add(name, new SplittedValue(name, val));
                        }

                        textStart = textEnd;
                    }
                }
            }

            return values;
        }


        /// <summary>
        /// Parses the brace syntax: text outside braces becomes PatternText, "{name}" or "{name|x}"
        /// becomes a PatternValue, and "{{name|keyword}{name|keyword}}" becomes a PatternGroup of
        /// alternatives. level counts the open braces, and start marks that the first ordinary
        /// character after a '{' chooses the item type by depth.
        /// </summary>
        private static Pattern BuildPattern(string patternText)
        {
            Pattern pattern = new Pattern();

            int level = 0;
            StringBuilder build = new StringBuilder();
            string value = "";
            string pat = "";
            IPatternItem item = null;
            bool start = false;
            for (int f = 0; f < patternText.Length; f++)
            {
                char c = patternText[f];
                if (c == '{')
                {
                    start = true;

                    // Literal text gathered so far is flushed as its own item whenever a brace
                    // opens.
                    if (build.Length > 0)
                        pattern.Items.Add(new PatternText(build.ToString()));

                    build = new StringBuilder();
                    value = "";
                    pat = "";
                    level++;
                }
                else if (c == '}')
                {
                    // Without a '|' the braced text is the name; after a '|' the name is already
                    // stored and this text becomes the pattern.
                    if (value == "")
                    {
                        value = build.ToString();
                    }
                    else
                    {
                        pat = build.ToString();
                    }
                    build = new StringBuilder();

                    if (item is PatternValue)
                    {
                        ((PatternValue)item).Name = value;
                        ((PatternValue)item).Pattern = pat;

                        pattern.Items.Add(item);
                        item = null;
                    }
                    else if (item is PatternGroup)
                    {
                        // Closing the outer brace of a group adds the whole group, while closing
                        // an inner brace adds one alternative to it.
                        if (level == 1)
                        {
                            pattern.Items.Add(item);
                            item = null;
                        }
                        else
                        {
                            ((PatternGroup)item).Values.Add(new PatternValue(value, pat));
                        }
                    }

                    level--;
                }
                else if (c == '|')
                {
                    // The text before '|' is the name.
                    value = build.ToString();
                    build = new StringBuilder();
                }
                else
                {
                    if (start)
                    {
                        // An item is created only while none is pending, so inside a group only
                        // the first inner brace creates the PatternGroup.
                        if (item == null)
                        {
                            if (level == 1)
                            {
                                item = new PatternValue("", "");
                            }
                            else if (level == 2)
                            {
                                item = new PatternGroup();
                            }

                        }
                        start = false;
                    }

                    build.Append(patternText[f]);
                }
            }

            // Literal text after the last closing brace becomes a final item.
            if (build.Length > 0)
                pattern.Items.Add(new PatternText(build.ToString()));

            return pattern;
        }

        private class Pattern
        {
            private List<IPatternItem> items = new List<IPatternItem>();
            public List<IPatternItem> Items
            {
                get { return items; }
                set { items = value; }
            }
        }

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
        /// At top level Match reads only Name; inside a group, Pattern is the keyword looked for at
        /// the cursor.
        /// </summary>
        private class PatternValue : IPatternItem
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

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

        private class PatternGroup : IPatternItem
        {
            private List<PatternValue> values = new List<PatternValue>();
            public List<PatternValue> Values
            {
                get { return values; }
                set { values = value; }
            }
        }

        /// <summary>
        /// One result entry: the capture name and either the captured substring or, for a group,
        /// the matched keyword.
        /// </summary>
        public class SplittedValue
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            private string value;
            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }

            public SplittedValue(string name, string value)
            {
                this.name = name;
                this.value = value;
            }
        }
    }
}
