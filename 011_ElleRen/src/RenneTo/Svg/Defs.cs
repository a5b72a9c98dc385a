using System.Collections.Generic;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents svg defs container used to hold referenced object like gradients
    /// </summary>
    public class Defs
    {
        /// <summary>
        /// Gets referenced objects dictionary
        /// </summary>
        public Dictionary<string, object> Definitions { get; private set; } = new Dictionary<string, object>();

        /// <summary>
        /// Gets css styles definitions contained in this defs
        /// </summary>
        public Dictionary<string, SvgStyle> Styles { get; private set; } = new Dictionary<string, SvgStyle>();

        /// <summary>
        /// Gets a value indicating whether the specified id is defined within this container
        /// </summary>
        /// <param name="id">Resource id</param>
        /// <returns>true if id is defined in this container; otherwise false</returns>
        public bool Contains(string id)
        {
            // Matches ids exactly; a "url(#id)" link must go through GetDefinition instead.
            return Definitions.ContainsKey(id);
        }

        /// <summary>
        /// Gets definition defined by link
        /// Link format is url(#id)
        /// </summary>
        /// <param name="link">Link</param>
        /// <returns>Value pointed by link string; otherwise null</returns>
        public object GetDefinition(string link)
        {
            // Null, empty or whitespace-only links resolve to null without a lookup.
            if (string.IsNullOrWhiteSpace(link))
            {
                return null;
            }

            link = link.Trim();

            // Strips "url(#" and the last character, so "url(#grad1)" looks up "grad1"; a link
            // without that prefix is used as a plain id.
            if (link.StartsWith("url(#"))
            {
                link = link.Substring(5, link.Length - 6);
            }

            object value;
            // Unknown ids leave value at null, so a missing definition returns null rather than
            // throwing.
            Definitions.TryGetValue(link, out value);

            return value;
        }
    }
}
