/*
 * Splits a file-name pattern into literal text and angle-bracket variables in one left-to-right
 * pass. Example: "img_<Index>_<name:a,b>" gives the text "img_", the variable "index", the text
 * "_", and the variable "name" with parameters a and b.
 */
using System;
using System.Text;

namespace ElleRen.Dialogs.Exporting
{
    public class NamePatternParser
    {
        private string pattern;

        /// <summary>
        /// String pattern
        /// </summary>
        public string Pattern
        {
            get
            {
                return pattern;
            }
            set
            {
                pattern = value;
            }
        }

        /// <summary>
        /// Constructor which initializes a new instance of NamePatternParser class
        /// </summary>
        public NamePatternParser(string pattern)
        {
            this.pattern = pattern;
        }

        /// <summary>
        /// Parses current pattern into result NamePattern object and returns it
        /// </summary>
        public NamePattern Parse()
        {
            NamePattern result = new NamePattern();
            
            StringBuilder temp = new StringBuilder();
            
            // A null pattern skips the loop and yields an empty NamePattern.
            for (int i = 0; pattern != null && i < pattern.Length; i++)
            {
                // Text collected before '<' is added as a literal; an empty buffer adds nothing.
                if (pattern[i] == '<')
                {
                    if (temp.Length > 0)
                        result.Items.Add(new NamePatternText(temp.ToString()));
                    temp = new StringBuilder();
                }
                else if (pattern[i] == '>')
                {
                    // Everything since the last bracket becomes the variable, so a '>' with no '<'
                    // turns the text before it into a variable name, and "<>" gives a variable
                    // with an empty name. Text after ':' is split on commas into parameters, and
                    // any further colons are ignored.
                    string[] nameParts = temp.ToString().Split(':');
                    string[] parameters = null;
                    if (nameParts.Length > 1)
                        parameters = nameParts[1].Split(',');

                    result.Items.Add(new NamePatternVariable(nameParts[0].ToLower(), parameters));

                    temp = new StringBuilder();
                }
                else
                    temp.Append(pattern[i]);
            }
            // Trailing text is kept as a literal, including the name after an unclosed '<', which
            // loses its bracket.
            if (temp.Length > 0)
                result.Items.Add(new NamePatternText(temp.ToString()));

            return result;
        }
    }
}
