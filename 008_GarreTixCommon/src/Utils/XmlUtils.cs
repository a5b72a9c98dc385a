/*
 * Converts between XML text and typed values for attributes, elements and an XmlTextWriter.
 * Readers are null-tolerant: a missing node or blank text gives the caller's default, and
 * non-blank text goes to the invariant-culture Parsers. Geometry types, padding and float lists
 * are stored as comma-separated invariant numbers. Boolean lists are space-separated, and booleans
 * are the literals "true" and "false". Writers and readers are paired, so changing a format on one
 * side requires the matching change on the other.
 */
namespace GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

public static class XmlUtils
{
    /// <summary>
    /// These literals are written for booleans. GetBooleanValue compares against BoolTrue
    /// case-insensitively, while GetBoolean requires an exact match.
    /// </summary>
    public static readonly string BoolTrue = "true";
    public static readonly string BoolFalse = "false";

    /// <summary>
    /// Returns null for a missing attribute, so callers can chain lookups without their own null
    /// checks.
    /// </summary>
    public static string? GetValue(XAttribute? xAttribute)
    {
        if (xAttribute == null)
        {
            return null;
        }

        return xAttribute.Value;
    }

    public static string? GetValue(XElement? xElement)
    {
        if (xElement == null)
        {
            return null;
        }

        return xElement.Value;
    }

    public static string BooleanToString(bool value)
    {
        return value ? BoolTrue : BoolFalse;
    }

    /// <summary>
    /// Only text equal to "true" in any case gives true. For example, "TRUE" gives true, while
    /// "yes" or "1" gives false rather than the default. The default applies only to a missing or
    /// blank attribute.
    /// </summary>
    public static bool GetBooleanValue(this XAttribute? xAttribute, bool defaultValue = false)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return string.Equals(value, BoolTrue, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool GetBooleanValue(XElement? xElem, bool defaultValue = false)
    {
        string? value = GetValue(xElem);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return string.Equals(value, BoolTrue, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// The default is used for a missing or blank value and is also passed to the parser as its
    /// fallback.
    /// </summary>
    public static decimal GetDecimalValue(XAttribute? xAttribute, decimal defaultValue = 0)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseDecimalInvariant(value, defaultValue);
    }

    /// <summary>
    /// The default is default(DateTime) unless the caller supplies one.
    /// </summary>
    public static DateTime GetDateValue(XAttribute? xAttribute, DateTime defaultValue = new DateTime())
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseDateTimeInvariant(value, defaultValue);
    }

    public static int GetIntValue(XElement? xElement, int defaultValue = 0)
    {
        string? value = GetValue(xElement as XElement);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseIntInvariant(value, defaultValue);
    }

    public static int GetIntValue(XAttribute? xAttribute, int defaultValue = 0)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseIntInvariant(value, defaultValue);
    }

    public static long GetLongValue(XAttribute? xAttribute, long defaultValue = 0)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseLongInvariant(value, defaultValue);
    }

    public static float GetFloatValue(XAttribute? xAttribute, float defaultValue = 0)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseFloatInvariant(value, defaultValue);
    }

    public static float GetFloatValue(XElement? xElement, float defaultValue = 0)
    {
        string? value = GetValue(xElement as XElement);

        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        return Parsers.ParseFloatInvariant(value, defaultValue);
    }

    /// <summary>
    /// The default replaces only a missing attribute. An attribute that is present but empty
    /// returns "".
    /// </summary>
    public static string? GetValue(XAttribute? xAttribute, string defValue)
    {
        return GetValue(xAttribute) ?? defValue;
    }
    /// <summary>
    /// Writes "X,Y,Width,Height" using the invariant culture. Because the decimal separator is
    /// always '.', it never clashes with the comma between fields. For example, (1.5, 2, 10, 20)
    /// becomes "1.5,2,10,20".
    /// </summary>
    public static string RectangleToString(RectangleF rectangle)
    {
        return rectangle.X.ToString(NumberFormatInfo.InvariantInfo) + "," +
               rectangle.Y.ToString(NumberFormatInfo.InvariantInfo) + "," +
               rectangle.Width.ToString(NumberFormatInfo.InvariantInfo) + "," +
               rectangle.Height.ToString(NumberFormatInfo.InvariantInfo);
    }

    public static RectangleF RectangleFromString(string? rectangle)
    {
        if (string.IsNullOrEmpty(rectangle))
        {
            return RectangleF.Empty;
        }

        string[] parts = rectangle.Split(',');
        // Anything other than exactly four fields gives RectangleF.Empty, so "1,2" yields an empty
        // rectangle. A field that fails to parse becomes 0 on its own.
        if (parts.Length == 4)
        {
            return new RectangleF
            {
                X = Parsers.ParseFloatInvariant(parts[0], 0),
                Y = Parsers.ParseFloatInvariant(parts[1], 0),
                Width = Parsers.ParseFloatInvariant(parts[2], 0),
                Height = Parsers.ParseFloatInvariant(parts[3], 0),
            };
        }

        return RectangleF.Empty;
    }

    public static string PointToString(PointF point)
    {
        return point.X.ToString(NumberFormatInfo.InvariantInfo) + "," + point.Y.ToString(NumberFormatInfo.InvariantInfo);
    }

    public static PointF PointFromString(string? point)
    {
        if (string.IsNullOrEmpty(point))
        {
            // Point.Empty converts implicitly to PointF.Empty.
            return Point.Empty;
        }

        string[] parts = point.Split(',');
        if (parts.Length == 2)
        {
            return new PointF
            {
                X = Parsers.ParseFloatInvariant(parts[0], 0),
                Y = Parsers.ParseFloatInvariant(parts[1], 0),
            };
        }

        return PointF.Empty;
    }

    public static string SizeToString(SizeF size)
    {
        return size.Width.ToString(NumberFormatInfo.InvariantInfo) + "," +
               size.Height.ToString(NumberFormatInfo.InvariantInfo);
    }

    /// <summary>
    /// Reads what SizeToString writes. Exactly two fields are required, and any other count gives
    /// SizeF.Empty.
    /// </summary>
    public static SizeF SizeFromString(string? size)
    {
        if (string.IsNullOrEmpty(size))
        {
            return SizeF.Empty;
        }

        string[] parts = size.Split(',');
        if (parts.Length == 2)
        {
            return new SizeF()
            {
                Width = Parsers.ParseFloatInvariant(parts[0], 0),
                Height = Parsers.ParseFloatInvariant(parts[1], 0),
            };
        }

        return SizeF.Empty;
    }

    public static string? GetAttributeOrElementValue(XElement? xelem, string name, string defaultValue)
    {
        return GetAttributeOrElementValue(xelem, name) ?? defaultValue;
    }

    /// <summary>
    /// An attribute with the name wins over a child element of the same name. Only the first such
    /// child element is read.
    /// </summary>
    public static string? GetAttributeOrElementValue(XElement? xelem, string name)
    {
        if (xelem == null)
        {
            return null;
        }

        string? result = null;
        result = GetValue(xelem.Attribute(name));
        if (result == null)
        {
            result = GetValue(xelem.Element(name));
        }

        return result;
    }

    public static string PaddingToString(Padding padding)
    {
        return padding.Left.ToString(CultureInfo.InvariantCulture) + "," +
               padding.Top.ToString(CultureInfo.InvariantCulture) + "," +
               padding.Right.ToString(CultureInfo.InvariantCulture) + "," +
               padding.Bottom.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Mirrors PaddingToString in Left,Top,Right,Bottom order. Any field count other than four
    /// gives a zero padding.
    /// </summary>
    public static Padding PaddingFromString(string? padding)
    {
        if (string.IsNullOrEmpty(padding))
        {
            return new Padding();
        }

        string[] parts = padding.Split(',');
        if (parts.Length == 4)
        {
            return new Padding()
            {
                Left = Parsers.ParseIntInvariant(parts[0], 0),
                Top = Parsers.ParseIntInvariant(parts[1], 0),
                Right = Parsers.ParseIntInvariant(parts[2], 0),
                Bottom = Parsers.ParseIntInvariant(parts[3], 0),
            };
        }

        return new Padding();
    }

    /// <summary>
    /// An attribute holding space-separated values takes precedence. Otherwise each child element
    /// with the name adds one entry, in document order. The result is an empty list when neither
    /// exists, and null only when the element itself is null.
    /// </summary>
    public static List<string>? GetAttributesOrElementValues(XElement? xelem, string name)
    {
        if (xelem == null) return null;

        List<string> result = new List<string>();

        string? valueString = GetValue(xelem.Attribute(name));
        if (valueString == null)
        {
            foreach (XElement attributeElem in xelem.Elements(name))
            {
                result.Add(GetValue(attributeElem));
            }
        }
        else
        {
            // Splits on single spaces, so "true false" gives two entries, while a double space
            // produces an empty entry between them.
            string[] parts = valueString.Split(' ');
            result.AddRange(parts);
        }

        return result;
    }

    public static string? GetAttributeOrElementValue(XElement? xelem, XName name, string defaultValue)
    {
        return GetAttributeOrElementValue(xelem, name) ?? defaultValue;
    }

    public static string? GetAttributeOrElementValue(XElement? xelem, XName name)
    {
        if (xelem == null)
        {
            return null;
        }

        string? result = null;
        result = GetValue(xelem.Attribute(name));
        if (result == null)
        {
            result = GetValue(xelem.Element(name));
        }

        return result;
    }

    /// <summary>
    /// Blank text gives null, but text that is not a valid Guid gives Guid.Empty, because TryParse
    /// sets its out value to the default on failure.
    /// </summary>
    public static Guid? GetGuidValue(XAttribute? xAttribute)
    {
        string? value = GetValue(xAttribute);

        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        Guid.TryParse(value, out Guid guid);
        return guid;
    }
    /// <summary>
    /// A case-sensitive exact match, so "True" gives false here, unlike GetBooleanValue.
    /// </summary>
    public static bool GetBoolean(string value)
    {
        return value == BoolTrue;
    }

    /// <summary>
    /// Pairs with BooleansToString and GetAttributesOrElementValues to read space-separated boolean
    /// lists.
    /// </summary>
    public static List<bool> GetBooleans(IEnumerable<string> values)
    {
        var result = new List<bool>();
        foreach (var value in values)
        {
            result.Add(value == BoolTrue);
        }

        return result;
    }

    public static bool GetBoolean(string value, bool defaultValue)
    {
        if (string.IsNullOrWhiteSpace(value) == true)
        {
            return defaultValue;
        }

        return value == BoolTrue;
    }

    /// <summary>
    /// Writes an element whose size attribute holds the pixel size and whose text is the base64 of
    /// the image encoded in the given format. A null image writes nothing, not even an empty
    /// element.
    /// </summary>
    public static void WriteImageElement(XmlTextWriter writer, string elementName, Image? image, ImageFormat format)
    {
        if (image == null)
        {
            return;
        }

        writer.WriteStartElement(elementName);
        writer.WriteAttributeString("size", SizeToString(image.Size));

        using (MemoryStream ms = new MemoryStream())
        {
            image.Save(ms, format);
            byte[] data = ms.ToArray();
            writer.WriteBase64(data, 0, data.Length);
        }

        writer.WriteEndElement();
    }


    /// <summary>
    /// Reads an element written by WriteImageElement. Empty content gives null, and text that is
    /// not base64 makes Convert.FromBase64String throw.
    /// </summary>
    public static Image? GetImageFromXElement(XElement? xElement)
    {
        if (xElement == null)
        {
            return null;
        }

        byte[] data = Convert.FromBase64String(xElement.Value);
        if (data == null || data.Length == 0)
        {
            return null;
        }

        Image result;
        using (MemoryStream ms = new MemoryStream(data))
        {
            Image origImage = Image.FromStream(ms);
            // The decoded image is copied into a new Bitmap because an image from Image.FromStream
            // depends on its stream, which is disposed when the using block ends.
            result = new Bitmap(origImage);
            origImage.Dispose();
        }

        return result;
    }

    /// <summary>
    /// Writes a value as element or attribute text in the format that the readers here parse back.
    /// Integer types use the invariant culture, geometry types go through the comma-separated
    /// helpers, and a string array is joined with ';'. A value whose type matches none of these
    /// branches writes nothing.
    /// </summary>
    public static void SavePrimitive(XmlTextWriter writer, object data)
    {
        if (data is int)
        {
            writer.WriteString(((int)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is double)
        {
            writer.WriteString(((double)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is long)
        {
            writer.WriteString(((long)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is float)
        {
            writer.WriteString(((float)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is decimal)
        {
            writer.WriteString(((decimal)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is byte)
        {
            writer.WriteString(((byte)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is string)
        {
            writer.WriteString((string)data);
        }
        else if (data is bool)
        {
            writer.WriteString(BooleanToString((bool)data));
        }
        else if (data is DateTime)
        {
            writer.WriteString(((DateTime)data).ToString(CultureInfo.InvariantCulture));
        }
        else if (data is Point point)
        {
            // Point, Size and Rectangle convert implicitly to their float forms, so they share the
            // float string formats.
            writer.WriteString(PointToString(point));
        }
        else if (data is PointF pointF)
        {
            writer.WriteString(PointToString(pointF));
        }
        else if (data is Size)
        {
            writer.WriteString(SizeToString((Size)data));
        }
        else if (data is SizeF)
        {
            writer.WriteString(SizeToString((SizeF)data));
        }
        else if (data is Rectangle)
        {
            writer.WriteString(RectangleToString((Rectangle)data));
        }
        else if (data is RectangleF)
        {
            writer.WriteString(RectangleToString((RectangleF)data));
        }
        else if (data is Color)
        {
            writer.WriteString(GarreTix.Common.Drawing.DrawingUtils.GetColorHexString((Color)data));
        }
        else if (data is Enum)
        {
            // Enums are written by name through ToString.
            writer.WriteString(data.ToString());
        }
        else if (data is string[])
        {
            var combinedStrings = string.Join(";", (string[])data);
            writer.WriteString(combinedStrings);
        }
    }

    /// <summary>
    /// Joins the values with commas in the invariant culture, so (1, 2.5) gives "1,2.5". The last
    /// comma is removed, and an empty call returns "".
    /// </summary>
    public static string FloatListToString(params float[] values)
    {
        var stringValues = values.Select(x => x.ToString(CultureInfo.InvariantCulture));
        StringBuilder builder = new StringBuilder();
        foreach (var stringValue in stringValues)
        {
            builder.Append(stringValue);
            builder.Append(',');
        }

        if (builder.Length > 0)
        {
            builder.Remove(builder.Length - 1, 1);
        }

        return builder.ToString();
    }

    public static void RemoveByteOrderMark(ref string xml)
    {
        string unicodeString = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
        if (xml.StartsWith(unicodeString))
        {
            int removeCount = unicodeString.Length - 1;
            xml = xml.Remove(0, removeCount);
        }

        // 65279 is U+FEFF, the byte order mark. A leading one is dropped so that the remaining
        // text starts with the XML itself.
        if (char.ConvertToUtf32(xml, 0) == 65279)
        {
            xml = xml.Remove(0, 1);
        }
    }

    /// <summary>
    /// Parses comma-separated floats and then pads with defaultValue up to minimumSize; the list is
    /// never truncated. For example, "1,2" with a minimum of 4 gives [1, 2, 0, 0], and blank input
    /// gives four defaults. A part that fails to parse falls back to defaultValue.
    /// </summary>
    public static List<float> GetFloatList(string? data, float defaultValue = 0f, int minimumSize = 0)
    {
        if (string.IsNullOrWhiteSpace(data))
        {
            return GetEmtyList<float>(minimumSize, defaultValue); 
        }

        List<float> result = new List<float>();
        string[] parts = data.Split(',');
        foreach (string part in parts)
        {
            float value = Parsers.ParseFloatInvariant(part, defaultValue);
            result.Add(value);
        }

        while (result.Count < minimumSize)
        {
            result.Add(defaultValue);
        }

        return result;
    }

    /// <summary>
    /// Produces a space-separated list such as "true false". Trim removes the trailing space left
    /// by the loop.
    /// </summary>
    public static string BooleansToString(List<bool> values)
    {
        StringBuilder builder = new StringBuilder();
        foreach (bool value in values)
        {
            builder.Append(BooleanToString(value));
            builder.Append(" ");
        }

        return builder.ToString().Trim();
    }

    /// <summary>
    /// Builds a list holding minimumSize copies of defaultValue. A minimumSize of 0 gives an empty
    /// list.
    /// </summary>
    private static List<T> GetEmtyList<T>(int minimumSize, T defaultValue = default(T))
    {
        var result = new List<T>(minimumSize);

        for (int i = 0; i < minimumSize; i++)
        {
            result.Add(defaultValue);
        }

        return result;
    }

    /// <summary>
    /// Unlike GetFloatList, this does no padding, and blank input gives an empty list.
    /// </summary>
    public static List<int> GetIntList(string data, int defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(data))
        {
            return new List<int>();
        }

        List<int> result = new List<int>();
        string[] parts = data.Split(',');
        foreach (string part in parts)
        {
            int value = Parsers.ParseIntInvariant(part, defaultValue);
            result.Add(value);
        }

        return result;
    }

    /// <summary>
    /// Returns defaultValue when the index lies past the end, so a short list saved by an older
    /// writer still reads.
    /// </summary>
    public static float GetListValue(List<float> values, int index, float defaultValue = 0)
    {
        if (index < values.Count)
        {
            return values[index];
        }

        return defaultValue;
    }

    public static float GetListValue(float[] values, int index, float defaultValue = 0)
    {
        if (index < values.Length)
        {
            return values[index];
        }

        return defaultValue;
    }

    public static int GetListValue(List<int> values, int index, int defaultValue = 0)
    {
        if (index < values.Count)
        {
            return values[index];
        }

        return defaultValue;
    }

    public static int GetListValue(int[] values, int index, int defaultValue = 0)
    {
        if (index < values.Length)
        {
            return values[index];
        }

        return defaultValue;
    }

    /// <summary>
    /// Omits the attribute when it equals the default, so the reader must use the same default to
    /// get the value back.
    /// </summary>
    public static void WriteBooleanAttributeOptionally(XmlTextWriter xw, string attributeName, bool value, bool defaultValue = false)
    {
        if (value != defaultValue)
        {
            xw.WriteAttributeString(attributeName, XmlUtils.BooleanToString(value));
        }
    }

    public static bool GetBooleanAttributeValue(XElement? elem, string attributeName, bool defaultValue = false)
    {
        return GetBooleanValue(elem.Attribute(attributeName), defaultValue);
    }

    /// <summary>
    /// Tells an absent setting apart from a set one. It returns null for a missing attribute, blank
    /// text, or any text other than "true" or "false", compared case-insensitively.
    /// </summary>
    public static bool? GetNullableBooleanAttributeValue(XElement? elem, string attributeName)
    {
        XAttribute? xa = elem.Attribute(attributeName);
        if (xa == null)
        {
            return null;
        }

        string? value = XmlUtils.GetValue(xa);
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        bool result;
        if (string.Equals(value, BoolTrue, StringComparison.InvariantCultureIgnoreCase))
        {
            result = true;
        }
        else if (string.Equals(value, BoolFalse, StringComparison.InvariantCultureIgnoreCase))
        {
            result = false;
        }
        else
        {
            return null;
        }

        return result;
    }

}
