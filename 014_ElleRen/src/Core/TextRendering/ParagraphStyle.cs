/*
 * Holds paragraph formatting: alignment, paragraph type, line spacing, space before and after,
 * three indents, bullet and numbering kinds, background color, borders and an optional nested text
 * style. It serializes to and from a "style" XML element. Save writes an attribute only when its
 * value differs from the default (Left, Regular, 1, 0, None, Transparent). FromXElement falls back
 * to the same defaults for line spacing, spacing, indents and background, so attributes left out
 * on save read back unchanged. The copy constructor clones borders and text style, so the copy and
 * the source never share those objects.
 */
using System;

using System.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class ParagraphStyle : IFormattedTextStyle
	{
		private string name;

		private HorizontalAlignment horizontalAlignment;
		private ParagraphType paragraphType;
		/// <summary>
		/// Starts at 1, the same value Save omits and FromXElement falls back to.
		/// </summary>
		private float lineSpacing = 1;

		private double spaceBefore;
		private double spaceAfter;

		private double firstLineIndent;
		private double leftIndent;
		private double rightIndent;

		private BulletType bulletType;
		private NumberingType numberingType;

		/// <summary>
		/// Transparent counts as "no background": Save skips it and loading falls back to it.
		/// </summary>
		private Color backgroundColor = Color.Transparent;

		/// <summary>
		/// Null means the paragraph carries no text style of its own, and Save writes no "text"
		/// child for it.
		/// </summary>
		private TextStyle textStyle;
		/// <summary>
		/// Null means no borders. When present, they are written as attributes on the style element
		/// itself.
		/// </summary>
		private ElleRen.Core.Utils.BordersDefinition borders;

		#region Properties
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set { horizontalAlignment = value; }
		}

		public ParagraphType ParagraphType
		{
			get { return paragraphType; }
			set { paragraphType = value; }
		}

		public float LineSpacing
		{
			get { return lineSpacing; }
			set { lineSpacing = value; }
		}

		public double SpaceBefore
		{
			get { return spaceBefore; }
			set { spaceBefore = value; }
		}

		public double SpaceAfter
		{
			get { return spaceAfter; }
			set { spaceAfter = value; }
		}

		public double FirstLineIndent
		{
			get { return firstLineIndent; }
			set { firstLineIndent = value; }
		}

		public double LeftIndent
		{
			get { return leftIndent; }
			set { leftIndent = value; }
		}

		public double RightIndent
		{
			get { return rightIndent; }
			set { rightIndent = value; }
		}

		public BulletType BulletType
		{
			get { return bulletType; }
			set { bulletType = value; }
		}

		public NumberingType NumberingType
		{
			get { return numberingType; }
			set { numberingType = value; }
		}

		public TextStyle TextStyle
		{
			get { return textStyle; }
			set { textStyle = value; }
		}

		public Color BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		public BordersDefinition Borders
		{
			get { return borders; }
			set { borders = value; }
		}
		#endregion

		public ParagraphStyle()
		{

		}

		/// <summary>
		/// A null source leaves every field at its default. Value fields are copied as they are.
		/// Borders and text style are rebuilt through their copy constructors only when the source
		/// has them, so editing the copy never changes the source.
		/// </summary>
		public ParagraphStyle(ParagraphStyle style)
		{
			if (style != null)
			{
				this.name = style.name;
				this.paragraphType = style.paragraphType;
				this.horizontalAlignment = style.horizontalAlignment;
				this.lineSpacing = style.lineSpacing;
				this.spaceAfter = style.spaceAfter;
				this.spaceBefore = style.spaceBefore;
				this.bulletType = style.bulletType;
				this.numberingType = style.numberingType;
				this.leftIndent = style.leftIndent;
				this.rightIndent = style.rightIndent;
				this.firstLineIndent = style.firstLineIndent;
				if (style.borders != null)
				{
					this.borders = new ElleRen.Core.Utils.BordersDefinition(style.borders);
				}
				this.backgroundColor = style.backgroundColor;
				if (style.textStyle != null)
				{
					this.textStyle = new TextStyle(style.textStyle);
				}
			}
		}

		/// <summary>
		/// Order matters here: every attribute, including those written by borders.SaveAttributes,
		/// must be written before the nested "text" element starts. XmlWriter does not allow
		/// attributes after child content.
		/// </summary>
		public void Save(System.Xml.XmlTextWriter writer)
		{
			writer.WriteStartElement("style");
			if (!string.IsNullOrEmpty(name))
			{
				writer.WriteAttributeString("name", name);
			}
			if (horizontalAlignment != HorizontalAlignment.Left)
			{
				writer.WriteAttributeString("alignment", FormattedTextXmlUtils.AlignmentToString(horizontalAlignment));
			}
			if (paragraphType != ParagraphType.Regular)
			{
				writer.WriteAttributeString("type", FormattedTextXmlUtils.ParagraphTypeToString(paragraphType));
			}
			// A float is compared exactly with 1.0, so any other value, for example 1.5, is
			// written as "1.5" in invariant number format.
			if (lineSpacing != 1.0)
			{
				writer.WriteAttributeString("line-spacing", lineSpacing.ToString(SimXmlWriter.InvariantNumberFormat));
			}
			if (spaceBefore != 0)
			{
				writer.WriteAttributeString("space-before", spaceBefore.ToString(SimXmlWriter.InvariantNumberFormat));
			}
			if (spaceAfter != 0)
			{
				writer.WriteAttributeString("space-after", spaceAfter.ToString(SimXmlWriter.InvariantNumberFormat));
			}
			if (firstLineIndent != 0)
			{
				writer.WriteAttributeString("first-indent", firstLineIndent.ToString(SimXmlWriter.InvariantNumberFormat));
			}
			if (leftIndent != 0)
			{
				writer.WriteAttributeString("left-indent", leftIndent.ToString(SimXmlWriter.InvariantNumberFormat));
			}
			if (rightIndent != 0)
			{
				writer.WriteAttributeString("right-indent", rightIndent.ToString(SimXmlWriter.InvariantNumberFormat));
			}

			if (bulletType != BulletType.None)
			{
				writer.WriteAttributeString("bullet-type", FormattedTextXmlUtils.BulletTypeToString(bulletType));
			}
			if (numberingType != NumberingType.None)
			{
				writer.WriteAttributeString("numbering-type", FormattedTextXmlUtils.NumberingTypeToString(numberingType));
			}

			if (backgroundColor != Color.Transparent)
			{
				writer.WriteAttributeString("background-color", ElleRen.Core.Utils.DrawingUtils.GetColorHexString(backgroundColor));
			}

			if (borders != null)
			{
				borders.SaveAttributes(writer);
			}

			if (textStyle != null)
			{
				// The text style is wrapped in a "text" element. FromXElement expects the style
				// element written by TextStyle inside it to be named "style".
				writer.WriteStartElement("text");
				textStyle.SaveToXml(writer);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// xElem is dereferenced without a check, so callers must pass an element. Each attribute
		/// is read with XmlUtils.GetValue and parsed with an explicit fallback where one is given.
		/// </summary>
		public static ParagraphStyle FromXElement(System.Xml.Linq.XElement xElem)
		{
			ParagraphStyle style = new ParagraphStyle();

			string name = ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("name"));
			style.name = name;

			style.paragraphType = FormattedTextXmlUtils.ParagraphTypeFromString(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("type")));
			style.horizontalAlignment = FormattedTextXmlUtils.AlignmentFromString(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("alignment")));
			// A missing line-spacing attribute falls back to 1. The spacing and indent attributes
			// below fall back to 0, matching what Save leaves out.
			style.lineSpacing = ElleRen.Core.Utils.Parsers.ParseFloatInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("line-spacing")), 1);
			style.spaceBefore = ElleRen.Core.Utils.Parsers.ParseDoubleInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("space-before")), 0);
			style.spaceAfter = ElleRen.Core.Utils.Parsers.ParseDoubleInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("space-after")), 0);

			style.firstLineIndent = ElleRen.Core.Utils.Parsers.ParseDoubleInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("first-indent")), 0);
			style.leftIndent = ElleRen.Core.Utils.Parsers.ParseDoubleInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("left-indent")), 0);
			style.rightIndent = ElleRen.Core.Utils.Parsers.ParseDoubleInvariant(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("right-indent")), 0);

			style.bulletType = FormattedTextXmlUtils.BulletTypeFromString(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("bullet-type")));
			style.numberingType = FormattedTextXmlUtils.NumberingTypeFromString(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("numbering-type")));

			// If the hex string can't be turned into a color, Transparent is used, the same value
			// Save omits.
			style.backgroundColor = ElleRen.Core.Utils.DrawingUtils.HexToColor(ElleRen.Core.Utils.XmlUtils.GetValue(xElem.Attribute("background-color")), System.Drawing.Color.Transparent);

			// Borders are parsed from this same element's attributes, matching the way Save writes
			// them through SaveAttributes.
			style.borders = ElleRen.Core.Utils.BordersDefinition.FromXElement(xElem);

			System.Xml.Linq.XElement textElem = xElem.Element("text");
			// Without a "text" child, textStyle stays null.
			if (textElem != null)
			{
				style.textStyle = ElleRen.Core.TextRendering.TextStyle.LoadFromXml(textElem.Element("style"));
			}

			return style;
		}
	}
}
