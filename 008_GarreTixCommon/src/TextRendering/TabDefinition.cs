/*
 * Describes one tab stop: an offset in a length unit, an alignment and a leader character, along
 * with conversion to pixels and XML save and load. Save and FromXElement take the same default
 * unit, so the unit attribute is written only when it differs from that default and is restored
 * from the default when absent. Any alignment without a name here is saved as an empty string and
 * reads back as Left.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class TabDefinition
    {
        /// <summary>
        /// Measured in the unit field, which defaults to millimetres. It is converted to pixels
        /// only on request.
        /// </summary>
        private double offset = 0.0;
        private TabAlignment alignment;
        private char leaderCharacter;
        private GarreTix.Common.Geometry.LengthUnit unit = GarreTix.Common.Geometry.LengthUnit.Milimeter;

        #region Properties

        public LengthUnit Unit { get => unit; set => unit = value; }
        public double Offset { get => offset; set => offset = value; }

        /// <summary>
        /// Scales the offset by the unit for the given dots per inch.
        /// </summary>
        public float GetOffsetInPixels(int dpi)
        {
            return unit.GetPrecisePixels(offset, dpi);
        }

        public TabAlignment Alignment { get => alignment; set => alignment = value; }
        public char LeaderCharacter { get => leaderCharacter; set => leaderCharacter = value; }

        #endregion Properties

        #region Constructors

        public TabDefinition()
        {
        }

        public TabDefinition(TabAlignment alignment, double offset, char guideCharacter = ' ')
        {
            this.alignment = alignment;
            this.offset = offset;
            this.leaderCharacter = guideCharacter;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The offset is written with the invariant culture so it reads back the same under any
        /// locale. The leader is written as a single-character string.
        /// </summary>
        public void Save(XmlTextWriter writer, LengthUnit defaultUnit)
        {
            writer.WriteStartElement("tab");
            writer.WriteAttributeString("offset", offset.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("align", AlignmentToString(alignment));
            writer.WriteAttributeString("leader", leaderCharacter.ToString());
            if (unit != defaultUnit)
            {
                writer.WriteAttributeString("unit", unit.Symbol);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The offset falls back to 0 when missing or unparsable. For the leader, the trimmed
        /// attribute has a space appended and its first character is taken. So "." gives '.', while
        /// a missing, empty or whitespace-only value gives ' '.
        /// </summary>
        public static TabDefinition FromXElement(XElement xelem, LengthUnit defaultUnit)
        {
            TabDefinition result = new TabDefinition()
            {
                alignment = AlignmentFromString(XmlUtils.GetValue(xelem.Attribute("align"))),
                offset = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("offset")), 0f),
                leaderCharacter = ((XmlUtils.GetValue(xelem.Attribute("leader")) ?? "").Trim() + " ")[0],
                unit = LengthUnit.GetBySymbol(XmlUtils.GetValue(xelem.Attribute("unit")), defaultUnit)
            };
            return result;
        }

        private static string AlignmentToString(TabAlignment tabAlignment)
        {
            switch (tabAlignment)
            {
                case TabAlignment.Center: return "Center";
                case TabAlignment.Left: return "Left";
                case TabAlignment.Right: return "Right";
                default: return "";
            }
        }

        /// <summary>
        /// Matching is case sensitive. Anything other than "Center", "Left" or "Right", including
        /// null, becomes Left.
        /// </summary>
        private static TabAlignment AlignmentFromString(string tabAlignment)
        {
            switch (tabAlignment)
            {
                case "Center": return TabAlignment.Center;
                case "Left": return TabAlignment.Left;
                case "Right": return TabAlignment.Right;
                default: return TabAlignment.Left;
            }
        }

        #endregion
    }
}
