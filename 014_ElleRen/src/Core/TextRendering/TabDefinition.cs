/*
 * Describes one tab stop: an alignment and an offset in a length unit, millimetres unless set
 * otherwise, with a conversion of that offset to pixels at the current DPI. It saves and loads
 * itself as a tab XML element. The unit is written only when it differs from a default unit passed
 * in by the caller, and the loader is given a default unit too, so saving and loading should use
 * the same default for the unit to survive.
 */
using System;
using System.Xml;
using ElleRen.Core.Projecting;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
    /// <summary>
    /// Represents position of a TAB in a Paragraph
    /// </summary>
    [Serializable]
    public class TabDefinition
    {
        private LengthUnit unit=LengthUnit.Milimeter;
        private double offset;
        private TabAlignment alignment;
        
        public LengthUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public float OffsetInPixels
        {
            // Recomputed on every read, so the pixel value follows the current DPI rather than the
            // DPI at creation time.
            get { return unit.GetPrecisePixels(this.offset, DrawingUtils.GetCurrentDpi()); }
        }

        public TabAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public TabDefinition() { }
        public TabDefinition(TabAlignment alignment, double offset)
        {
            this.alignment = alignment;
            this.offset = offset;
        }

        public void Save(XmlTextWriter writer, LengthUnit defaultUnit)
        {
            writer.WriteStartElement("tab");
            writer.WriteAttributeString("offset", offset.ToString(SimXmlWriter.InvariantNumberFormat));
            writer.WriteAttributeString("align", AlignmentToString(alignment));
            if (unit != defaultUnit) writer.WriteAttributeString("unit", unit.Symbol);
            writer.WriteEndElement();
        }

        public static TabDefinition FromXElement(XElement xelem, LengthUnit defaultUnit)
        {
            TabDefinition ftab = new TabDefinition();
            // An unknown or missing align value loads as Left. An alignment that AlignmentToString
            // writes as an empty string also comes back as Left.
            ftab.alignment = AlignmentFromString(XmlUtils.GetValue(xelem.Attribute("align")));
            ftab.offset = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("offset")), 0f);
            // defaultUnit is passed to the symbol lookup as its fallback, matching Save, which
            // leaves out the unit attribute when the unit equals that default.
            ftab.unit = LengthUnit.GetBySymbol(XmlUtils.GetValue(xelem.Attribute("unit")), defaultUnit);

            return ftab;
        }

        private static string AlignmentToString(TabAlignment tabAlignment)
        {
            switch (tabAlignment)
            {
                case TabAlignment.Center: return "Center";
                case TabAlignment.Left: return "Left";
                case TabAlignment.Right: return "Right";
            }

            return "";
        }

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
    }
}
