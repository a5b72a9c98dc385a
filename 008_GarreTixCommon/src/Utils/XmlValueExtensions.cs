/*
 * Forwards each call unchanged to XmlUtils or Parsers, so XElement, bool and string values get
 * these helpers as extension calls; no method adds logic or state of its own.
 */
using System.Xml.Linq;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// XmlUtils' and Parsers' value helpers in extension form, as the XMI element classes of ElleRen.Core call
    /// them.
    /// </summary>
    public static class XmlValueExtensions
    {
        public static string GetAttributeOrElementValue(this XElement xelem, string name)
        {
            return XmlUtils.GetAttributeOrElementValue(xelem, name);
        }

        public static string GetAttributeOrElementValue(this XElement xelem, string name, string defaultValue)
        {
            return XmlUtils.GetAttributeOrElementValue(xelem, name, defaultValue);
        }

        public static string BooleanToString(this bool value)
        {
            return XmlUtils.BooleanToString(value);
        }

        /// <summary>
        /// The default of false is passed on explicitly, so callers that omit it get false whatever
        /// default XmlUtils.GetBoolean declares.
        /// </summary>
        public static bool GetBoolean(this string value, bool defaultValue = false)
        {
            return XmlUtils.GetBoolean(value, defaultValue);
        }

        /// <summary>
        /// The default is required here, unlike ParseNullableIntInvariant, whose default is null.
        /// </summary>
        public static int ParseIntInvariant(this string value, int defaultValue)
        {
            return Parsers.ParseIntInvariant(value, defaultValue);
        }

        public static int? ParseNullableIntInvariant(this string value, int? defaultValue = null)
        {
            return Parsers.ParseNullableIntInvariant(value, defaultValue);
        }
    }
}
