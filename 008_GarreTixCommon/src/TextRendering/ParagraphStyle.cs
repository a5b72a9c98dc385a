/*
 * Holds the formatting of one paragraph style: alignment, paragraph type, line spacing, spacing
 * before and after, indents, bullets, numbering, nested text style, background colour, borders and
 * the length unit for the spacing and indent values. Save writes a "style" element that carries
 * only values differing from the defaults FromXElement assumes for missing attributes, so a saved
 * style loads back with the same values. The copy constructor makes a new BordersDefinition and
 * TextStyle but shares the Numbering instance with the source. The pixel helpers read the stored
 * indents in the style's Unit and convert them for a given dpi.
 */
using System;
using System.Xml;
using GarreTix.Common.Utils;
using System.Xml.Linq;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using System.Globalization;

namespace GarreTix.Common.TextRendering
{
	/// <summary>
	/// Serializable style that implements IFormattedTextStyle; every field is freely settable, and
	/// no setter validates or converts its value.
	/// </summary>
	[Serializable]
	public class ParagraphStyle : IFormattedTextStyle
	{
		#region Private Fields

		private string name;
		private HorizontalAlignment horizontalAlignment;
		private ParagraphType paragraphType;
		/// <summary>
		/// A line spacing of 1 is not written by Save, and FromXElement falls back to 1 when the
		/// attribute is absent.
		/// </summary>
		private float lineSpacing = 1f;
		private double spaceBefore;
		private double spaceAfter;
		private double firstLineIndent;
		private double leftIndent;
		private double rightIndent;
		private BulletType bulletType;
		private Numbering numbering;
		private TextStyle textStyle;
		/// <summary>
		/// Transparent is the value Save leaves out and FromXElement uses when no
		/// "background-color" attribute is present.
		/// </summary>
		private Color backgroundColor = Color.Transparent;
		private BordersDefinition borders;
		private string nextStyle;
		/// <summary>
		/// Spacing and indent values are stored as raw numbers in this unit and are never converted
		/// when the unit changes; Save writes the unit only when it is not Milimeter.
		/// </summary>
		private LengthUnit unit = LengthUnit.Milimeter;
		/// <summary>
		/// Stored level, used directly by NumberingType; the NumberingLevel getter ignores it for
		/// heading types.
		/// </summary>
		private int numberingLevel;

		#endregion

		#region Public Properties

		/// <summary>
		/// Name of this style.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Horizontal Alignment.
		/// </summary>
		public HorizontalAlignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set { horizontalAlignment = value; }
		}

		/// <summary>
		/// Paragraph Type.
		/// </summary>
		public ParagraphType ParagraphType
		{
			get { return paragraphType; }
			set { paragraphType = value; }
		}

		/// <summary>
		/// Line spacing.
		/// </summary>
		public float LineSpacing
		{
			get { return lineSpacing; }
			set { lineSpacing = value; }
		}

		/// <summary>
		/// Space before.
		/// </summary>
		public double SpaceBefore
		{
			get { return spaceBefore; }
			set { spaceBefore = value; }
		}

		/// <summary>
		/// Space after.
		/// </summary>
		public double SpaceAfter
		{
			get { return spaceAfter; }
			set { spaceAfter = value; }
		}

		/// <summary>
		/// First line indent.
		/// </summary>
		public double FirstLineIndent
		{
			get { return firstLineIndent; }
			set { firstLineIndent = value; }
		}

		/// <summary>
		/// Left indent.
		/// </summary>
		public double LeftIndent
		{
			get { return leftIndent; }
			set { leftIndent = value; }
		}

		/// <summary>
		/// Right indent.
		/// </summary>
		public double RightIndent
		{
			get { return rightIndent; }
			set { rightIndent = value; }
		}

		/// <summary>
		/// Type of bullet used.
		/// </summary>
		public BulletType BulletType
		{
			get { return bulletType; }
			set { bulletType = value; }
		}

		/// <summary>
		/// Numbering.
		/// </summary>
		public Numbering Numbering
		{
			get { return numbering; }
			set { numbering = value; }
		}

		/// <summary>
		/// Text style.
		/// </summary>
		public TextStyle TextStyle
		{
			get { return textStyle; }
			set { textStyle = value; }
		}

		/// <summary>
		/// Background color behind text.
		/// </summary>
		public Color BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		/// <summary>
		/// Borders.
		/// </summary>
		public BordersDefinition Borders
		{
			get { return borders; }
			set { borders = value; }
		}

		/// <summary>
		/// Next style to use after this one.
		/// </summary>
		public string NextStyle
		{
			get { return nextStyle; }
			set { nextStyle = value; }
		}

		/// <summary>
		/// Rendering unit to be used for this paragraph.
		/// </summary>
		public LengthUnit Unit
		{
			get { return unit; }
			set { unit = value; }
		}

        #endregion

        #region Numbering related properties

        /// <summary>
        /// For Heading1 to Heading7 the getter derives the level from the type (Heading1 gives 0,
        /// Heading3 gives 2) and ignores the field. For other types it returns the stored field.
        /// The setter always writes the field, so a level set on a heading style is saved but not
        /// returned until the type is no longer a heading.
        /// </summary>
        public int NumberingLevel
		{
			get
			{
				if (this.ParagraphType == ParagraphType.Heading1)
					return 0;
				else if (this.ParagraphType == ParagraphType.Heading2)
					return 1;
				else if (this.ParagraphType == ParagraphType.Heading3)
					return 2;
				else if (this.ParagraphType == ParagraphType.Heading4)
					return 3;
				else if (this.ParagraphType == ParagraphType.Heading5)
					return 4;
				else if (this.ParagraphType == ParagraphType.Heading6)
					return 5;
				else if (this.ParagraphType == ParagraphType.Heading7)
					return 6;
				return numberingLevel;
			}
			set
			{
				numberingLevel = value;
			}
		}

		public NumberingType NumberingType
		{
			get
			{
				if (this.Numbering == null)
					return NumberingType.None;

				// Reads the raw field rather than NumberingLevel and clamps it to the last defined
				// level; with 3 levels and a field of 5, Min(2, 5) selects index 2.
				return this.Numbering.Levels[Math.Min(this.Numbering.Levels.Count - 1, numberingLevel)].Type;
			}
		}

		#endregion

		#region Constructors

		public ParagraphStyle() { }

		public ParagraphStyle(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// A null source leaves all defaults. The same Numbering instance is shared with the
		/// source, so a change made through one style's Numbering is seen by the other.
		/// </summary>
		public ParagraphStyle(ParagraphStyle style)
		{
			if (style != null)
			{
				this.name = style.name;
				this.nextStyle = style.nextStyle;
				this.paragraphType = style.paragraphType;
				this.horizontalAlignment = style.horizontalAlignment;
				this.lineSpacing = style.lineSpacing;
				this.spaceAfter = style.spaceAfter;
				this.spaceBefore = style.spaceBefore;
				this.bulletType = style.bulletType;
				this.numbering = style.numbering;
				this.leftIndent = style.leftIndent;
				this.rightIndent = style.rightIndent;
				this.firstLineIndent = style.firstLineIndent;
				if (style.borders != null)
				{
					this.borders = new BordersDefinition(style.borders);
				}
				this.backgroundColor = style.backgroundColor;

				if (style.textStyle != null)
				{
					this.textStyle = new TextStyle(style.textStyle);
				}
				this.numberingLevel = style.numberingLevel;
				this.unit = style.unit;
			}
		}

		#endregion

		#region Xml

		/// <summary>
		/// Attributes are written before numbering.Save and the nested "text" element, because an
		/// XmlWriter accepts no attributes on an element after its child content has started.
		/// </summary>
		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("style");
			if (!String.IsNullOrEmpty(name))
				writer.WriteAttributeString("name", name);
			if (!String.IsNullOrEmpty(nextStyle))
				writer.WriteAttributeString("next-style", nextStyle);
			if (this.unit != LengthUnit.Milimeter)
				writer.WriteAttributeString("unit", this.unit.Symbol);
			if (this.horizontalAlignment != HorizontalAlignment.Left)
				writer.WriteAttributeString("alignment", FormattedTextXmlUtils.AlignmentToString(horizontalAlignment));
			if (this.paragraphType != ParagraphType.Normal)
				writer.WriteAttributeString("type", FormattedTextXmlUtils.ParagraphTypeToString(paragraphType));
			if (this.lineSpacing != 1)
				writer.WriteAttributeString("line-spacing", lineSpacing.ToString(CultureInfo.InvariantCulture));
			if (this.spaceBefore != 0)
				writer.WriteAttributeString("space-before", spaceBefore.ToString(CultureInfo.InvariantCulture));
			if (this.spaceAfter != 0)
				writer.WriteAttributeString("space-after", spaceAfter.ToString(CultureInfo.InvariantCulture));
			if (this.firstLineIndent != 0)
				writer.WriteAttributeString("first-indent", firstLineIndent.ToString(CultureInfo.InvariantCulture));
			if (this.leftIndent != 0)
				writer.WriteAttributeString("left-indent", leftIndent.ToString(CultureInfo.InvariantCulture));
			if (this.rightIndent != 0)
				writer.WriteAttributeString("right-indent", rightIndent.ToString(CultureInfo.InvariantCulture));
			if (this.bulletType != BulletType.None)
				writer.WriteAttributeString("bullet-type", FormattedTextXmlUtils.BulletTypeToString(this.bulletType));
			if (this.numberingLevel != 0)
				writer.WriteAttributeString("numbering-level", numberingLevel.ToString(CultureInfo.InvariantCulture));
			if (this.backgroundColor != Color.Transparent)
				writer.WriteAttributeString("background-color", DrawingUtils.GetColorHexString(backgroundColor));

			// Border attributes go onto this same "style" element, which is why FromXElement
			// passes the style element itself to BordersDefinition.FromXElement.
			if (this.borders != null)
				borders.SaveAttributes(writer);

			// Only the first level's type is written here; FromXElement uses this attribute only
			// when the element has no "numbering" child.
			if (numbering != null && numbering.Levels.Count > 0)
				writer.WriteAttributeString("numbering-type", FormattedTextXmlUtils.NumberingTypeToString(numbering.Levels[0].Type));

			if (numbering != null)
				numbering.Save(writer);

			// The text style is wrapped in a "text" element; FromXElement reads it from that
			// element's "style" child.
			if (textStyle != null)
			{
				writer.WriteStartElement("text");
				textStyle.SaveToXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Returns null for a null element. Missing numeric attributes fall back to 1 for line
		/// spacing and 0 for spacing, indents and numbering level.
		/// </summary>
		public static ParagraphStyle FromXElement(XElement xElem)
		{
			if (xElem == null)
				return null;

			ParagraphStyle style = new ParagraphStyle();

			string name = XmlUtils.GetValue(xElem.Attribute("name"));
			style.name = name;
			style.nextStyle = XmlUtils.GetValue(xElem.Attribute("next-style"));

			// Without a "unit" attribute the style keeps Milimeter; the numbers read below are
			// taken as they are, with no conversion.
			var unitAttrib = xElem.Attribute("unit");
			if (unitAttrib != null)
			{
				style.Unit = LengthUnit.GetBySymbol(XmlUtils.GetValue(unitAttrib), LengthUnit.Milimeter);
			}

			style.paragraphType = FormattedTextXmlUtils.ParagraphTypeFromString(XmlUtils.GetValue(xElem.Attribute("type")));
			style.horizontalAlignment = FormattedTextXmlUtils.AlignmentFromString(XmlUtils.GetValue(xElem.Attribute("alignment")));
			style.lineSpacing = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("line-spacing")), 1);
			style.spaceBefore = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xElem.Attribute("space-before")), 0);
			style.spaceAfter = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xElem.Attribute("space-after")), 0);
			style.firstLineIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xElem.Attribute("first-indent")), 0);
			style.leftIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xElem.Attribute("left-indent")), 0);
			style.rightIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xElem.Attribute("right-indent")), 0);
			style.bulletType = FormattedTextXmlUtils.BulletTypeFromString(XmlUtils.GetValue(xElem.Attribute("bullet-type")));

			XElement numberingElem = xElem.Element("numbering");
			// When no "numbering" child exists, a Numbering is built from the "numbering-type"
			// attribute, even if that attribute is missing.
			if (numberingElem == null)
			{
				style.numbering = new Numbering(FormattedTextXmlUtils.NumberingTypeFromString(XmlUtils.GetValue(xElem.Attribute("numbering-type"))));
			}
			else
			{
				style.numbering = Numbering.FromXElement(numberingElem);
			}
			style.numberingLevel = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElem.Attribute("numbering-level")), 0);

			style.backgroundColor = DrawingUtils.HexToColor(XmlUtils.GetValue(xElem.Attribute("background-color")), Color.Transparent);

			style.borders = BordersDefinition.FromXElement(xElem);

			XElement textElem = xElem.Element("text");
			if (textElem != null)
			{
				// If "text" has no "style" child, a null element is passed on to
				// TextStyle.FromXElement.
				style.textStyle = TextStyle.FromXElement(textElem.Element("style"));
			}
			return style;
		}
		#endregion

		/// <summary>
		/// Each pixel helper converts the stored value through the style's current Unit, so
		/// changing Unit without rescaling the values changes the pixel result.
		/// </summary>
		public float GetFirstLineIndentInPixels(int dpi)
		{
			return this.Unit.GetPrecisePixels(this.FirstLineIndent, dpi);
		}

		public float GetLeftIndentInPixels(int dpi)
		{
			return this.Unit.GetPrecisePixels(this.LeftIndent, dpi);
		}

		public float GetRightIndentInPixels(int dpi)
		{
			return this.Unit.GetPrecisePixels(this.RightIndent, dpi);
		}
	}
}
