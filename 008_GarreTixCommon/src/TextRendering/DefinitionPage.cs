/*
 * Page setup for a document: size, margins, header and footer offsets, and the length unit they
 * are measured in, defaulting to LengthUnit.Milimeter. The Get methods return these values in
 * another unit at a given dpi, returning stored values untouched when the unit already matches.
 * Save and FromXElement turn the page into a "page" XML element. Numbers use invariant culture, so
 * values parse back the same under any locale.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class DefinitionPage
    {
        public Section Section
        {
            get { return section; }
            set { section = value; }
        }

        public Margins Margins
        {
            get { return margins; }
            set {  margins = value; }
        }

        public SizeF Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Subtracts the margins' Horizontal and Vertical totals from the size. A width of 210 with
        /// Horizontal 40 gives an inner width of 170, in the page's own unit.
        /// </summary>
        public SizeF InnerSize
        {
            get { return new SizeF(size.Width - margins.Horizontal, size.Height - margins.Vertical); }
        }

        public LengthUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public float HeaderOffset
        {
            get { return headerOffset; }
            set { headerOffset = value; }
        }

        public float FooterOffset
        {
            get { return footerOffset; }
            set { footerOffset = value; }
        }

        /// <summary>
        /// Converted sizes are cut to whole numbers by the int casts, so a converted 793.7 becomes
        /// 793. A matching unit returns the stored size with its fractions.
        /// </summary>
        public SizeF GetSize(LengthUnit unit, int dpi)
        {
            if(unit == this.unit) return size;

            var w = this.unit.ConvertTo(unit, this.size.Width, dpi);
            var h = this.unit.ConvertTo(unit, this.size.Height, dpi);
            return new SizeF((int)w, (int)h);
        }

        /// <summary>
        /// Unlike GetSize, converted margins keep their fractions.
        /// </summary>
        public Margins GetMargins(LengthUnit unit, int dpi)
        {
            if(unit == this.unit) return margins;
            return new Margins(
                this.unit.ConvertTo(unit, this.margins.Left, dpi),
                this.unit.ConvertTo(unit, this.margins.Right, dpi),
                this.unit.ConvertTo(unit, this.margins.Top, dpi),
                this.unit.ConvertTo(unit, this.margins.Bottom, dpi));
        }

        /// <summary>
        /// Returns headerOffset, converted when the requested unit differs.
        /// </summary>
        public double GetHeaderHeight(LengthUnit unit, int dpi)
        {
            if(unit == this.unit) return this.headerOffset;
            return this.unit.ConvertTo(unit, this.headerOffset, dpi);
        }

        /// <summary>
        /// Returns footerOffset, converted when the requested unit differs.
        /// </summary>
        public double GetFooterHeight(LengthUnit unit, int dpi)
        {
            if(unit == this.unit) return this.footerOffset;
            return this.unit.ConvertTo(unit, this.footerOffset, dpi);
        }

        LengthUnit unit = LengthUnit.Milimeter;
        private Section section;
        private Margins margins;
        private SizeF size;
        private float headerOffset;
        private float footerOffset;

        /// <summary>
        /// Margins must be set before saving, since their own Save writes the nested margins
        /// element.
        /// </summary>
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("page");

            writer.WriteAttributeString("size", XmlUtils.SizeToString(size));
            writer.WriteAttributeString("header-offset", headerOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("footer-offset", footerOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("unit", unit.Symbol);

            this.margins.Save(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns null for a missing element. The unit parsed from its symbol, with null passed as
        /// fallback, replaces the LengthUnit.Milimeter field default. Offsets fall back to 0
        /// through the parser's default argument.
        /// </summary>
        public static DefinitionPage FromXElement(XElement xelem)
        {
            if(xelem == null) return null;

            return new DefinitionPage
            {
                size = XmlUtils.SizeFromString(XmlUtils.GetValue(xelem.Attribute("size"))),
                headerOffset = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("header-offset")), 0),
                footerOffset = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("footer-offset")), 0),
                unit = LengthUnit.GetBySymbol(XmlUtils.GetValue(xelem.Attribute("unit")), null),
                margins = Margins.FromXElement(xelem.Element("margins"))
            };
        }
    }
}
