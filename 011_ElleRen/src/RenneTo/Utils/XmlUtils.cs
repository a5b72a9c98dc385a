/*
 * Gathers helpers for reading LINQ to XML attributes and elements, plus conversions between
 * drawing structures and comma-separated text. The getters return null for a missing node, so
 * callers can chain a default with ??. Numbers are written with the invariant format, so the comma
 * used as the field separator never clashes with a decimal separator, and the FromString methods
 * split on that comma and parse each field with Parsers.ParseFloatInvariant.
 */
using System;
using System.Drawing;
using System.Xml.Linq;

namespace RenneTo.Utils
{
    internal static class XmlUtils
    {
        /// <summary>
        /// Returns null rather than throwing when the attribute is absent, which lets callers pass
        /// xelem.Attribute(name) directly.
        /// </summary>
        public static string GetValue(XAttribute xAttribute)
        {
            if (xAttribute == null) return null;
            return xAttribute.Value;
        }

        /// <summary>
        /// For an element, Value is the concatenated text of all its descendant text nodes.
        /// </summary>
        public static string GetValue(XElement xElement)
        {
            if (xElement == null) return null;
            return xElement.Value;
        }

        public static string BooleanToString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Matches "true" in any letter case; a missing attribute or any other text yields false.
        /// </summary>
        public static bool GetBooleanValue(XAttribute xAttribute)
        {
            return String.Equals(GetValue(xAttribute), "true", StringComparison.InvariantCultureIgnoreCase);
        }

        public static string GetValue(XAttribute xAttribute, string defValue)
        {
            return GetValue(xAttribute) ?? defValue;
        }

        public static string RectangleToString(RectangleF rectangle)
        {
            // Produces "x,y,width,height": a rectangle at (1.5, 2) of size 3 by 4 becomes
            // "1.5,2,3,4", the form RectangleFromString reads back.
            return rectangle.X.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "," +
                rectangle.Y.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "," +
                rectangle.Width.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "," +
                rectangle.Height.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        public static RectangleF RectangleFromString(string rectangle)
        {
            if (String.IsNullOrEmpty(rectangle)) return RectangleF.Empty;

            string[] parts = rectangle.Split(',');
            // Any field count other than four, such as "1,2,3", yields RectangleF.Empty instead of
            // a partial rectangle.
            if (parts.Length == 4)
            {
                return new RectangleF()
                {
                    X = Parsers.ParseFloatInvariant(parts[0]),
                    Y = Parsers.ParseFloatInvariant(parts[1]),
                    Width = Parsers.ParseFloatInvariant(parts[2]),
                    Height = Parsers.ParseFloatInvariant(parts[3])
                };
            }

            return RectangleF.Empty;
        }

        public static string PointToString(PointF point)
        {
            return point.X.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "," +
                point.Y.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        public static PointF PointFromString(string point)
        {
            if (String.IsNullOrEmpty(point)) return PointF.Empty;

            string[] parts = point.Split(',');
            // Exactly two fields are required; otherwise PointF.Empty is returned.
            if (parts.Length == 2)
            {
                return new PointF()
                {
                    X = Parsers.ParseFloatInvariant(parts[0]),
                    Y = Parsers.ParseFloatInvariant(parts[1]),
                };
            }

            return PointF.Empty;
        }

        public static string SizeToString(SizeF size)
        {
            return size.Width.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "," +
                size.Height.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        public static SizeF SizeFromString(string size)
        {
            if (String.IsNullOrEmpty(size)) return SizeF.Empty;

            string[] parts = size.Split(',');
            if (parts.Length == 2)
            {
                return new SizeF()
                {
                    Width = Parsers.ParseFloatInvariant(parts[0]),
                    Height = Parsers.ParseFloatInvariant(parts[1]),
                };
            }

            return SizeF.Empty;
        }

        public static string GetAttributeOrElementValue(XElement xelem, string name, string defaultValue)
        {
            return GetAttributeOrElementValue(xelem, name) ?? defaultValue;
        }
        /// <summary>
        /// The attribute takes precedence: the child element of the same name is consulted only
        /// when no attribute exists, and null comes back when neither exists or the element itself
        /// is null.
        /// </summary>
        public static string GetAttributeOrElementValue(XElement xelem, string name)
        {
            if (xelem == null) return null;
            string value = null;
            value = GetValue(xelem.Attribute(name));
            if (value == null)
                value = GetValue(xelem.Element(name));

            return value;
        }

        public static string GetAttributeOrElementValue(XElement xelem, XName name, string defaultValue)
        {
            return GetAttributeOrElementValue(xelem, name) ?? defaultValue;
        }
        /// <summary>
        /// Same lookup as the string overload but keyed by an XName, so names that carry a
        /// namespace can be matched.
        /// </summary>
        public static string GetAttributeOrElementValue(XElement xelem, XName name)
        {
            if (xelem == null) return null;
            string value = null;
            value = GetValue(xelem.Attribute(name));
            if (value == null)
                value = GetValue(xelem.Element(name));

            return value;
        }

        /// <summary>
        /// Unlike GetBooleanValue, this comparison is exact and case-sensitive, so "True" yields
        /// false.
        /// </summary>
        public static bool GetBoolean(string value)
        {
            return value == "true";
        }

    }
}
