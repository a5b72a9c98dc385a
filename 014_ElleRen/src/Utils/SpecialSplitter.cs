/*
 * Offers two ways to take text apart. Split cuts a text at the literal pieces of a star-separated
 * pattern, in order. Match first turns a pattern into an ordered list of literal texts, named
 * placeholders written {name} or {name|literal}, and groups written
 * {{name|literal}{name|literal}}. It then walks the text with a moving position, taking each
 * placeholder's value up to the next literal, a delimiter or the end, and recording which group
 * literals appear. Results are keyed by placeholder name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Utils
{
    public partial class SpecialSplitter
    {
        /// <summary>
        /// The stars only separate the literals and empty pieces are dropped, so the text before
        /// the first literal is always the first result, even when empty. Pattern "*(*)" on
        /// "foo(bar)" gives "foo" and "bar"; on "(x)" it gives "" and "x".
        /// </summary>
        public static String[] Split(String text, string pattern)
        {
            List<string> result = new List<string>();
            String[] hints = pattern.Split(new String[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
            int pos = 0;

            foreach (String hint in hints)
            {
                int index = text.IndexOf(hint, pos);
                // A missing literal ends the split: the rest of the text becomes the last piece
                // and later literals are not searched.
                if (index == -1)
                {
                    index = text.Length;
                    result.Add(text.Substring(pos, index - pos));
                    pos = index;
                    break;
                }
                result.Add(text.Substring(pos, index - pos));
                pos = index + hint.Length;
            }

            if (pos < text.Length)
            {
                result.Add(text.Substring(pos, text.Length - pos));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Pairs a placeholder or group member name with the text that Match found for it.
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
                get { return this.value; }
                set { this.value = value; }
            }
            public SplittedValue(string name, string value)
            {
                this.name = name;
                this.value = value;
            }

        }
        /// <summary>
        /// Example: pattern "{name}: {type}" on "x: int". The first value sees the literal ": "
        /// next and stops before it at index 1, giving name "x". The literal moves the position
        /// past itself to 3, and the last value runs to the end, giving type "int".
        /// </summary>
        public static Dictionary<string, SplittedValue> Match(string text, string patternText)
        {
            Dictionary<string, SplittedValue> result = new Dictionary<string, SplittedValue>();
            Pattern pattern = BuildPattern(patternText);

            int front = 0;
            int rear = 0;
            for (int i = 0; i < pattern.Items.Count; i++)
            {
                IPatternItem item = pattern.Items[i];
                if (item is PatternText)
                {
                    // A literal that is not found moves the position to the end, so every later
                    // value comes out empty.
                    front = text.IndexOf(((PatternText)item).Text, front);
                    if (front == -1)
                    {
                        front = text.Length;
                    }
                    else
                    {
                        front += ((PatternText)item).Text.Length;
                    }
                }
                else
                {
                    // The next item decides where this one ends: before the next literal, at the
                    // end of the text when nothing follows, or -1 when another value or group
                    // follows and the end must be found from the text itself.
                    IPatternItem nextItem;
                    if (i + 1 < pattern.Items.Count)
                    {
                        nextItem = pattern.Items[i + 1];
                    }
                    else
                    {
                        nextItem = null;
                    }
                    if (nextItem is PatternText)
                    {
                        rear = text.IndexOf(((PatternText)nextItem).Text, front);
                        if (rear == -1)
                        {
                            rear = text.Length;
                        }
                    }
                    else if (nextItem == null)
                    {
                        rear = text.Length;
                    }
                    else
                    {
                        rear = -1;
                    }
                    // A group takes the whole trimmed rest of the text. It strips its literals off
                    // the front one at a time, in any order and repeatedly, until none matches or
                    // nothing is left.
                    if (item is PatternGroup)
                    {
                        String word = text.Substring(front).Trim();
                        int oldLength;

                        do
                        {
                            oldLength = word.Length;
                            foreach (PatternValue pv in ((PatternGroup)item).Values)
                            {
                                if ((pv.Pattern.Length <= word.Length) && word.StartsWith(pv.Pattern))
                                {
                                    // A literal counts only as a whole token: it fills the word,
                                    // or the next character is not a letter or digit, or the
                                    // literal itself ends in such a character.
                                    if ((pv.Pattern.Length == word.Length) ||
                                        (Char.IsLetterOrDigit(word[pv.Pattern.Length]) == false) ||
                                        (Char.IsLetterOrDigit(pv.Pattern[pv.Pattern.Length - 1]) == false))
                                    {
                                        // Dictionary.Add throws an ArgumentException if the name
                                        // is already present, for example when the same group
                                        // literal appears twice in the text.
                                        result.Add(pv.Name, new SplittedValue(pv.Name, pv.Pattern));
                                        word = word.Substring(pv.Pattern.Length).Trim();
                                        break;
                                    }
                                }
                            }

                        }
                        while ((oldLength != word.Length) && (word.Length > 0));

                        if (rear == -1)
                        {
                            // This reduces to the trimmed text length minus what is left of the
                            // word. "{{a|public}{b|static}}{type}" on "public static int" leaves
                            // "int", so 17 - 3 = 14, and type then reads "int" from there.
                            rear = front + text.Trim().Length - front - word.Length;
                        }
                        front = rear;
                    }
                    else if (item is PatternValue)
                    {
                        // With no literal after it, the value ends at the first delimiter, such as
                        // a space, comma or bracket, or else at the end of the text.
                        if (rear == -1)
                        {
                            rear = text.IndexOfAny(new char[] { ' ', '\t', ',', ';', '|', ':', '\'', '"', '!', '?', '-', '_', '(', ')', '[', ']', '/', '\\', '%', '$', '#', '@', '=', '<', '>', '&' }, front);
                        }
                        if (rear == -1)
                        {
                            rear = text.Length;
                        }
                        string name;
                        name = ((PatternValue)item).Name;
                        string value;
                        value = text.Substring(front, rear - front);
                        // Only the first value found for a name is kept; the literal of a
                        // top-level value plays no part in matching.
                        if (!result.ContainsKey(name))
                        {
                            result.Add(name, new SplittedValue(name, value));
                        }
                        front = rear;
                    }
                }
            }
            return result;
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
        /// A named placeholder; Pattern is the literal written after '|', and it is empty when
        /// there is none.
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

        /// <summary>
        /// A set of named literals that may appear in any order at one point of the text.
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

        /// <summary>
        /// Braces raise and lower depth. The first character after an opening brace creates a value
        /// at depth 1 or a group at depth 2. A group stays the current item across its inner braces
        /// until the closing brace at depth 1 adds it.
        /// </summary>
        private static Pattern BuildPattern(string patternText)
        {
            var result = new Pattern();
            int depth = 0;
            StringBuilder sb = new StringBuilder();
            string name = "";
            string pattern = "";
            IPatternItem currentItem = null;
            bool isNewItemStart = false;

            for (int i = 0; i < patternText.Length; i++)
            {
                switch (patternText[i])
                {
                    case '{':
                        isNewItemStart = true;

                        if (sb.Length > 0)
                        {
                            result.Items.Add(new PatternText(sb.ToString()));
                        }

                        sb = new StringBuilder();
                        name = "";
                        pattern = "";
                        depth++;

                        break;

                    case '}':
                        // When a '|' has already set the name, the collected text is the literal;
                        // otherwise the collected text is the name and the literal stays empty.
                        if (name == "")
                        {
                            name = sb.ToString();
                        }
                        else
                        {
                            pattern = sb.ToString();
                        }
                        sb = new StringBuilder();

                        if (currentItem is PatternValue)
                        {
                            ((PatternValue)currentItem).Name = name;
                            ((PatternValue)currentItem).Pattern = pattern;
                            result.Items.Add(currentItem);
                            currentItem = null;
                        }
                        else if (currentItem is PatternGroup)
                        {
                            if (depth == 1)
                            {
                                result.Items.Add(currentItem);
                                currentItem = null;
                            }
                            else
                            {
                                ((PatternGroup)currentItem).Values.Add(new PatternValue(name, pattern));
                            }
                        }

                        depth--;

                        break;

                    // The separator is taken at any depth, so a literal cannot contain '|': the
                    // text collected before it is moved into name.
                    case '|':
                        name = sb.ToString();
                        sb = new StringBuilder();
                        break;

                    default:
                        if (isNewItemStart)
                        {
                            if (currentItem == null)
                            {
                                if (depth == 1)
                                {
                                    currentItem = new PatternValue("", "");
                                }
                                else if (depth == 2)
                                {
                                    currentItem = new PatternGroup();
                                }
                            }
                            isNewItemStart = false;
                        }

                        sb.Append(patternText[i]);
                        break;
                }
            }
            // Literal text after the last placeholder becomes a final literal item.
            if (sb.Length > 0)
            {
                result.Items.Add(new PatternText(sb.ToString()));
            }

            return result;
        }
    }
}
