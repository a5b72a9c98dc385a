/*
 * One depth of a numbering: its type, level index, format string and optional paragraph style. The
 * setters are private, so only the constructors and FromXElement assign values. Save writes a
 * "numbering-level" element, converting the type through FormattedTextXmlUtils and the level with
 * invariant culture, and nests the style when one is present. FromXElement reads these back.
 * Equality and hashing ignore the paragraph style.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class NumberingLevel
    {
        NumberingType type;

        public NumberingType Type
        {
            get { return type; }
            private set { type = value; }
        }
        int level;

        public int Level
        {
            get { return level; }
            private set { level = value; }
        }
        string format;

        /// <summary>
        /// Format of the numbering string (from 0 to 6 arguments)
        /// </summary>
        public string Format
        {
            get { return format; }
            private set { format = value; }
        }

        ParagraphStyle paragraphStyle;
        /// <summary>
        /// Optional style of the incated paragraph(for ex. indent)
        /// </summary>
        public ParagraphStyle ParagraphStyle
        {
            get { return paragraphStyle; }
            private set { paragraphStyle = value; }
        }

        public NumberingLevel()
        { }

        /// <param name="type">numbering type</param>
        /// <param name="format">leading and trailing text - for ex "Item {0}." produces Item 1., Item 2., ...</param>
        public NumberingLevel(NumberingType type, string format, int level, ParagraphStyle? style = null)
        {
            // Style may be null; Numbering.GetLevelStyle then supplies a default indent.
            this.type = type;
            this.format = format;
            this.level = level;
            this.paragraphStyle = style;
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("numbering-level");
            writer.WriteAttributeString("type", FormattedTextXmlUtils.NumberingTypeToString(type));
            writer.WriteAttributeString("level", level.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("format", format);
            // The style is written only when present, so a level without one saves just its three
            // attributes.
            if (paragraphStyle != null)
                paragraphStyle.Save(writer);
            writer.WriteEndElement();
        }

        public static NumberingLevel FromXElement(XElement xElem)
        {
            var nl = new NumberingLevel();
            nl.type = FormattedTextXmlUtils.NumberingTypeFromString(XmlUtils.GetValue(xElem.Attribute("type")));
            // A missing or unparsable level attribute gives 0.
            nl.level = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElem.Attribute("level")), 0);
            nl.format = XmlUtils.GetValue(xElem.Attribute("format"));
            // Reads only a direct child named "style"; when there is none, a null element is
            // passed to ParagraphStyle.FromXElement.
            nl.paragraphStyle = ParagraphStyle.FromXElement(xElem.Element("style"));
            return nl;
        }

        /// <summary>
        /// Two levels that differ only in paragraph style compare equal, and Numbering.Equals
        /// inherits this.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;

            NumberingLevel n = (NumberingLevel)obj;
            if (n.type != type)
                return false;
            if (n.level != level)
                return false;
            if (n.format != format)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Combines type, level and format in long and reduces modulo int.MaxValue, using the
            // same three fields as Equals.
            return (int)(((long)type.GetHashCode() + level.GetHashCode() + format.GetHashCode()) % int.MaxValue);
        }
    }
}
