using System;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Searching
{
    /// <summary>
    /// Allows the use of wildcards in a search (* represents any number of any characters 
    /// and ? represents 1 character).
    /// </summary>
    public class WildcardSearch : Regex
    {
        /// <summary>
        /// Intializes a new instance of the WildcardSearch class with the
        /// specified search pattern.
        /// </summary>
        /// <param name="pattern">A search pattern that may contain wildcards.</param>
        public WildcardSearch(string pattern)
            : base(WildcardToRegex(pattern))
        {
        }

        /// <summary>
        /// Intializes a new instance of the WildcardSearch class with the
        /// specified search pattern and specified RegexOptions.
        /// </summary>
        /// <param name="pattern">A search pattern that may contain wildcards.</param>
        /// <param name="options">RegexOptions that may be used.</param>
        public WildcardSearch(string pattern, RegexOptions options)
            : base(WildcardToRegex(pattern), options)
        {
        }

        /// <summary>
        /// Converts a search text containing wildcards into a text containing
        /// equivalent regular expression.
        /// </summary>
        /// <param name="pattern">Text possibly containing wildcards.</param>
        /// <returns>A string contianing regular expression.</returns>
        public static string WildcardToRegex(string pattern)
        {
            // After Escape, '*' and '?' appear as "\*" and "\?", and these are replaced with ".*"
            // and ".". The anchors make the pattern match the whole input: "ab*" becomes "^ab.*$",
            // which matches "abc" but not "xabc".
            return "^" + Regex.Escape(pattern).
            Replace("\\*", ".*").
            Replace("\\?", ".") + "$";
        }
    }
}
