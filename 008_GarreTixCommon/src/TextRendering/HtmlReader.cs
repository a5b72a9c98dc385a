/*
 * Turns a string containing simple tags into a FormattedText. The supported tags are <b>, <i>, <u>
 * and <s>, along with their closing forms. Parse scans the input one character at a time. Text
 * outside angle brackets collects in a buffer, and a '<' flushes that buffer as styled runs
 * through AppendText. The characters up to the next '>' go to ProcessCommand, which switches the
 * four style flags. These flags are instance fields that Parse never resets, so a tag left open at
 * the end of one call still styles the text of the next call on the same reader.
 */
using System.Drawing;
using System.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    public class HtmlReader
    {
        private bool isBold = false;
        private bool isItalic = false;
        private bool isUnderline = false;
        private bool isStrikeout = false;

        public Font? DefaultFont { get; set; }

        public Color? DefaultTextColor { get; set; }

        public bool IncludeUnknownTagsToText { get; set; }

        /// <summary>
        /// Returns a new FormattedText on every call. If the input ends inside a tag, the collected
        /// tag text is neither processed nor added to the output.
        /// </summary>
        public FormattedText? Parse(string text)
        {
            FormattedText result = new FormattedText();

            var textSb = new System.Text.StringBuilder();
            var commandSb = new System.Text.StringBuilder();
            bool isCommand = false;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                if (isCommand)
                {
                    if (c == '>')
                    {
                        ProcessCommand(commandSb.ToString(), result, textSb);
                        commandSb.Clear();
                        isCommand = false;
                    }
                    else
                    {
                        commandSb.Append(c);
                    }
                }
                else
                {
                    if (c == '<')
                    {
                        if (!isCommand)
                        {
                            // The text before the tag is written with the style flags as they
                            // stood before this tag changes them.
                            AppendText(result, textSb, false);
                            textSb.Clear();
                            isCommand = true;
                        }
                    }
                    else
                    {
                        textSb.Append(c);
                    }
                }
            }
            // The final flush happens only when text remains, so input that ends with a tag adds
            // nothing more.
            if (textSb.Length > 0)
            {
                AppendText(result, textSb, true);
                textSb.Clear();
            }
            return result;
        }

        private void AppendText(FormattedText result, System.Text.StringBuilder textSb, bool isLast)
        {
            string[] lines = StringUtils.SplitLines(textSb.ToString());
            if (lines.Length == 0)
            {
                // When the split yields no lines, an intermediate flush still emits a NewLine,
                // while the final flush emits nothing.
                if (!isLast)
                    result.AppendText(FormattedText.NewLine, null);
            }
            else
            {

                // Every line except the last is followed by a NewLine run, so lines A and B from
                // the split become A, NewLine, B.
                foreach (string line in lines.Take(lines.Length - 1))
                {
                    result.AppendText(line, GetTextStyle());
                    result.AppendText(FormattedText.NewLine, null);
                }
                result.AppendText(lines.Last(), GetTextStyle());
            }
        }

        private TextStyle? GetTextStyle()
        {
            // With no defaults set and no flag active, runs carry a null style instead of an
            // explicit one.
            if (DefaultFont == null && DefaultTextColor == null && !isBold && !isItalic && !isUnderline && !isStrikeout)
            {
                return null;
            }
            // Falls back to FormattedText.DefaultDocumentFont and black for whichever default is
            // missing; the active flags are then ORed into the font style.
            var ts = new TextStyle(DefaultFont ?? FormattedText.DefaultDocumentFont, DefaultTextColor.HasValue ? DefaultTextColor.GetValueOrDefault() : Color.Black);
            if (isBold)
                ts.FontStyle |= FontStyle.Bold;
            if (isItalic)
                ts.FontStyle |= FontStyle.Italic;
            if (isUnderline)
                ts.FontStyle |= FontStyle.Underline;
            if (isStrikeout)
                ts.FontStyle |= FontStyle.Strikeout;
            return ts;
        }

        private void ProcessCommand(string command, FormattedText? targetText, System.Text.StringBuilder textSb)
        {
            // Tags are compared in lower case, so <B> matches "b". Anything else, such as "b "
            // with a trailing space or a tag with attributes, goes to the default branch.
            switch (command.ToLower())
            {
                case "b":
                    isBold = true;
                    break;
                case "i":
                    isItalic = true;
                    break;
                case "u":
                    isUnderline = true;
                    break;
                case "s":
                    isStrikeout = true;
                    break;
                case "/b":
                    isBold = false;
                    break;
                case "/i":
                    isItalic = false;
                    break;
                case "/u":
                    isUnderline = false;
                    break;
                case "/s":
                    isStrikeout = false;
                    break;
                    default:
                        // An unknown tag is put back into the buffer with its original case and
                        // brackets. It then becomes literal text at the start of the next run,
                        // styled with the current flags.
                        if (IncludeUnknownTagsToText)
                        {
                            textSb.Append("<");
                            textSb.Append(command);
                            textSb.Append(">");
                        }
                        break;
            }
        }
    }
}
