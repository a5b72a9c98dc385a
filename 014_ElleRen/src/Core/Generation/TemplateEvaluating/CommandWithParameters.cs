using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// One line of a template script read as a command:
    /// <c>[Identifier =] [Keyword:] Prefix(parameters).Prefix(parameters)...  // comment</c>;
    /// for example <c>Logging = UserInput:YesNo("Write logging", True)</c> or
    /// <c>Optional:Details("Element details")</c>. Quoted text and brackets are kept whole, so a
    /// '.', ',' or "//" inside them splits nothing.
    /// </summary>
    public class CommandWithParameters
    {
        private static readonly Regex AssignmentRegex = new Regex(@"^([A-Za-z_]\w*)\s*=(?!=)");
        private static readonly Regex KeywordRegex = new Regex(@"^([A-Za-z_]\w*)\s*:");

        private readonly List<KeyValuePair<string, List<string>>> prefixes;

        /// <summary>The line without its comment, trimmed.</summary>
        public string FullCommand { get; }

        /// <summary>The name left of "=", or null.</summary>
        public string AssignmentIdentifier { get; }

        /// <summary>The word before ':' (If, ForEach, Optional, UserInput ...), or null.</summary>
        public string KeywordPrefix { get; }

        /// <summary>The first name of the dotted chain, or null when the chain is used up.</summary>
        public string FirstPrefix => prefixes.Count > 0 ? prefixes[0].Key : null;

        /// <summary>The parameters of the first prefix as written (strings keep their quotes).</summary>
        public List<string> Parameters => prefixes.Count > 0 ? prefixes[0].Value : new List<string>();

        public CommandWithParameters(string line)
        {
            string text = StripComment(line ?? "").Trim();
            FullCommand = text;
            Match assignment = AssignmentRegex.Match(text);
            if (assignment.Success)
            {
                AssignmentIdentifier = assignment.Groups[1].Value;
                text = text.Substring(assignment.Length).TrimStart();
            }
            Match keyword = KeywordRegex.Match(text);
            if (keyword.Success)
            {
                KeywordPrefix = keyword.Groups[1].Value;
                text = text.Substring(keyword.Length).TrimStart();
            }
            prefixes = SplitTopLevel(text, '.').Where(s => s.Trim().Length > 0).Select(ParsePrefix).ToList();
        }

        private CommandWithParameters(CommandWithParameters source, int skip)
        {
            FullCommand = source.FullCommand;
            AssignmentIdentifier = source.AssignmentIdentifier;
            KeywordPrefix = source.KeywordPrefix;
            prefixes = source.prefixes.Skip(skip).ToList();
        }

        /// <summary>
        /// The rest of the chain, for evaluating it on the value that the first prefix gave.
        /// </summary>
        public CommandWithParameters GetWithoutFirstPrefix()
        {
            return new CommandWithParameters(this, 1);
        }

        /// <summary>The parameter as written, or null when there are fewer.</summary>
        public string TryGetParameter(int index)
        {
            return index < Parameters.Count ? Parameters[index] : null;
        }

        /// <summary>The parameter without its enclosing quotes, or null when there are fewer.</summary>
        public string TryGetStringParameter(int index)
        {
            string parameter = TryGetParameter(index);
            return parameter == null ? null : StringUtils.RemoveStarEndQuotes(parameter);
        }

        public override string ToString()
        {
            return FullCommand;
        }

        private static KeyValuePair<string, List<string>> ParsePrefix(string part)
        {
            part = part.Trim();
            int bracket = IndexOfTopLevel(part, '(');
            if (bracket < 0 || !part.EndsWith(")"))
                return new KeyValuePair<string, List<string>>(part, new List<string>());
            string inner = part.Substring(bracket + 1, part.Length - bracket - 2);
            List<string> parameters = inner.Trim().Length == 0
                ? new List<string>()
                : SplitTopLevel(inner, ',').Select(p => p.Trim()).ToList();
            return new KeyValuePair<string, List<string>>(part.Substring(0, bracket).Trim(), parameters);
        }

        private static string StripComment(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length - 1; i++)
            {
                if (line[i] == '"')
                    quoted = !quoted;
                else if (!quoted && line[i] == '/' && line[i + 1] == '/')
                    return line.Substring(0, i);
            }
            return line;
        }

        private static int IndexOfTopLevel(string text, char separator)
        {
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '"')
                    quoted = !quoted;
                else if (!quoted && text[i] == separator)
                    return i;
            }
            return -1;
        }

        /// <summary>Splits at the separators that stand outside quotes and brackets.</summary>
        private static List<string> SplitTopLevel(string text, char separator)
        {
            var result = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            int depth = 0;
            foreach (char c in text)
            {
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '(')
                    depth++;
                else if (!quoted && c == ')')
                    depth--;
                else if (!quoted && depth == 0 && c == separator)
                {
                    result.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            result.Add(current.ToString());
            return result;
        }
    }
}
