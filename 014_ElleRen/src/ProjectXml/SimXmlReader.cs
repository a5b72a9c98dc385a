using System.Drawing;
using System.Globalization;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ProjectXml
{
    /// <summary>
    /// Reads project files that SimXmlWriter writes. These are the helpers for the attribute values
    /// ("true"/"false", "x,y", "width,height" in the invariant culture).
    /// </summary>
    public partial class SimXmlReader
    {
        public static readonly IFormatProvider invariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// The attribute's value; null when there is no such attribute.
        /// </summary>
        public static string GetValue(XAttribute xAttribute)
        {
            return xAttribute?.Value;
        }

        /// <summary>
        /// Only "true", as SimXmlWriter.BooleanToString writes it, is true.
        /// </summary>
        public static bool GetBoolean(string value)
        {
            return value == "true";
        }

        public static bool GetBoolean(XAttribute xAttribute)
        {
            return GetBoolean(GetValue(xAttribute));
        }

        /// <summary>
        /// Null when there is no such attribute: the setting was not written.
        /// </summary>
        public static bool? GetNullableBoolean(XAttribute xAttribute)
        {
            return xAttribute == null ? null : GetBoolean(xAttribute.Value);
        }

        /// <summary>
        /// Reads "x,y"; Empty for null or another number of parts.
        /// </summary>
        public static PointF PointFromString(string value)
        {
            float[] parts = FloatsFromString(value);
            return parts == null ? PointF.Empty : new PointF(parts[0], parts[1]);
        }

        /// <summary>
        /// Reads "width,height"; Empty for null or another number of parts.
        /// </summary>
        public static SizeF SizeFromString(string value)
        {
            float[] parts = FloatsFromString(value);
            return parts == null ? SizeF.Empty : new SizeF(parts[0], parts[1]);
        }

        /// <summary>
        /// Reads what SimXmlWriter.SaveDocumentation wrote: formatted text in a "text" element, or
        /// plain text. No element gives empty documentation.
        /// </summary>
        public static FormattedText LoadDocumentation(XElement documentationElement)
        {
            if (documentationElement == null)
                return new FormattedText();
            XElement textElement = documentationElement.Element("text");
            if (textElement != null)
                return FormattedText.LoadFromXml(textElement, true);
            return new FormattedText(documentationElement.Value);
        }

        /// <summary>
        /// Reads what SimXmlWriter.SaveSourceCodes wrote: one text per language. No element gives
        /// an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> LoadSourceCodes(XElement sourceCodesElement)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (sourceCodesElement == null)
                return result;
            foreach (XElement sourceCode in sourceCodesElement.Elements("source-code"))
                result[GetValue(sourceCode.Attribute("language")) ?? ""] = sourceCode.Value;
            return result;
        }

        /// <summary>
        /// The picture that SimXmlWriter.WriteImage wrote: a link (relative to the project file),
        /// a file of the project's resource folder, or an embedded picture, which is put into a
        /// file of the temporary folder; null for a missing or empty element.
        /// </summary>
        public ProjectImage ReadImage(XElement imageElement)
        {
            if (imageElement == null || string.IsNullOrEmpty(imageElement.Value))
                return null;
            switch (GetValue(imageElement.Attribute("type")))
            {
                case "Embedded":
                    string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "i" + Guid.NewGuid().ToString("N") + ".png");
                    System.IO.File.WriteAllBytes(file, Convert.FromBase64String(imageElement.Value));
                    return new ProjectImage(Project, new GarreTixPath(PathKind.LocalComputer, file), ProjectImageType.Embedded);
                case "ProjectDirectory":
                    return new ProjectImage(Project, new GarreTixPath(PathKind.LocalComputer, imageElement.Value), ProjectImageType.ProjectDirectoryResource);
                default:
                    return new ProjectImage(Project, new GarreTixPath(PathKind.LocalComputer, imageElement.Value), ProjectImageType.Link);
            }
        }

        private static float[] FloatsFromString(string value)
        {
            string[] parts = value?.Split(',');
            if (parts == null || parts.Length != 2)
                return null;
            return new[] { GarreTix.Common.Utils.Parsers.ParseFloatInvariant(parts[0], 0f), GarreTix.Common.Utils.Parsers.ParseFloatInvariant(parts[1], 0f) };
        }
    }
}
