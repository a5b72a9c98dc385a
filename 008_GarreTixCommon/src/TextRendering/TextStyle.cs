/*
 * Describes how a run of text looks (font attributes, sub/superscript position, brushes, pens and
 * shadow) and turns those attributes into a GDI+ Font on demand. The Font is built lazily and
 * cached in a field, and every setter that affects it clears the cache so the next read rebuilds
 * it. Styles can be copied, merged with CombineWith, compared by value through Equals and
 * GetHashCode, and written to or read from a style XML element that stores only non-default
 * attributes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable()]
    public class TextStyle : IFormattedTextStyle
    {
        /// <summary>
        /// Optional label that is written to XML and copied, but ignored by Equals and GetHashCode.
        /// </summary>
        private string name;
        private string fontName = "Arial";
        private float fontSize = 12f;
        /// <summary>
        /// Font cached by the Font getter; null means it must be rebuilt from the fields around it.
        /// </summary>
        private Font font;
        private bool bold;
        private bool italic;
        private bool underline;
        private bool strikeout;

        /// <summary>
        /// For Subscript or Superscript the Font getter scales the size by relativeFontSize, e.g.
        /// 12 * 0.6 = 7.2 points. The two defaults also decide whether SaveToXml writes
        /// pos-adjustment and relative-size.
        /// </summary>
        private TextPositionKind textPosition;
        public const float DefaultTextPositionAdjustment = 0.33f;
        private float textPositionAdjustment = TextStyle.DefaultTextPositionAdjustment;
        public const float DefaultRelativeFontSize = 0.6f;
        private float relativeFontSize = TextStyle.DefaultRelativeFontSize;

        private TextBrush textBrush;
        private TextBrush backgroundBrush;
        /// <summary>
        /// Both pens are skipped by binary serialization, so they are null after deserialization;
        /// they are also never written to or read from XML.
        /// </summary>
        [NonSerialized()]
        private Pen border;
        [NonSerialized()]
        private Pen underlinePen;
        private bool shadow = false;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public Font Font
        {
            get 
            { 
                if (font == null)
                {
                    try
                    {
                        // A size of 0, which FromXElement produces when font-size is absent, falls
                        // back to the system default font size.
                        float localFontSize = fontSize;
                        if (localFontSize == 0)
                        {
                            localFontSize = SystemFonts.DefaultFont.Size;
                        }
                        // A blank name falls back to the system default family, and this branch
                        // uses the full size even for Subscript or Superscript.
                        if (String.IsNullOrWhiteSpace(fontName))
                        {
                            var fontFamily = new FontFamily(SystemFonts.DefaultFont.Name);
                            var fontStyle = FontUtils.GetAvailableStyle(fontFamily, GetFontStyle(bold, italic, underline, strikeout));
                            font = new Font(fontFamily, localFontSize, fontStyle);
                        }
                        else
                        {
                            var fontFamily = new FontFamily(fontName);
                            var fontStyle = FontUtils.GetAvailableStyle(fontFamily, GetFontStyle(bold, italic, underline, strikeout));
                            if (this.textPosition == TextPositionKind.Normal)
                            {
                                font = new Font(fontFamily, localFontSize, fontStyle);
                            }
                            else
                            {
                                font = new Font(fontFamily, localFontSize * this.relativeFontSize, fontStyle);
                            }
                        }
                    }
                    catch
                    {
                        // Any failure, such as a family name that is not installed, caches the
                        // system default font instead, so this block never throws out of the
                        // getter.
                        font = SystemFonts.DefaultFont;
                    }
                }
                return font; 
            }
            set 
            { 
                // The given Font is not cached; only its attributes are copied, so the next read
                // rebuilds it and still applies relativeFontSize when TextPosition is not Normal.
                font = null;
                if (value != null)
                {
                    fontName = value.Name;
                    fontSize = value.Size;
                    bold = value.Bold;
                    italic = value.Italic;
                    underline = value.Underline;
                    strikeout = value.Strikeout;
                }
                else
                {
                    // A null font clears the family name through FontName, which leads the getter
                    // to the system default family; size and flags keep their values.
                    FontName = null;
                }
            }
        }
        public string FontName
        {
            get { return fontName; }
            set { 
                fontName = value; 
                font = null; 
            }
        }
        public float FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                font = null;
            }
        }
        public bool Bold
        {
            get { return bold; }
            set
            {
                bold = value;
                font = null;
            }
        }
        public bool Italic
        {
            get { return italic; }
            set
            {
                italic = value;
                font = null;
            }
        }
        public bool Underline
        {
            get { return underline; }
            set
            {
                underline = value;
                font = null;
            }
        }
        public bool Strikeout
        {
            get { return strikeout; }
            set
            {
                strikeout = value;
                font = null;
            }
        }
        public FontStyle FontStyle
        {
            // Reads the style of the built Font, so it reflects what was actually created,
            // including the default font used after a failure.
            get { return Font.Style; }
            set
            {
                // Splits the flags into the four booleans: Bold | Underline sets Bold and
                // Underline to true and Italic and Strikeout to false.
                Bold = ((value & FontStyle.Bold) == FontStyle.Bold);
                Italic = ((value & FontStyle.Italic) == FontStyle.Italic);
                Underline = ((value & FontStyle.Underline) == FontStyle.Underline);
                Strikeout = ((value & FontStyle.Strikeout) == FontStyle.Strikeout);
                font = null;
            }
        }
        /// <summary>
        /// Changing the position rebuilds the Font, because it decides whether relativeFontSize is
        /// applied.
        /// </summary>
        public TextPositionKind TextPosition
        {
            get { return textPosition; }
            set { 
                textPosition = value;
                font = null;
            }
        }
        public float TextPositionAdjustment
        {
            get { return textPositionAdjustment; }
            set
            {
                textPositionAdjustment = value;
                font = null;
            }
        }
        public float RelativeFontSize
        {
            get { return relativeFontSize; }
            set
            {
                relativeFontSize = value;
                font = null;
            }
        }

        public TextBrush TextBrush
        {
            get { return textBrush; }
            set { textBrush = value; }
        }
        public TextBrush BackgroundBrush
        {
            get { return backgroundBrush; }
            set { backgroundBrush = value; }
        }
        public Pen Border
        {
            get { return border; }
            set { border = value; }
        }
        public Pen UnderlinePen
        {
            get { return underlinePen; }
            set { underlinePen = value; }
        }
        public bool Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        public TextStyle()
        {
        }

        public TextStyle(string name)
        {
            this.name = name;
        }

        public TextStyle(Font font, Color color)
        {
            // The passed Font is cached as is and returned by the Font getter until a setter
            // clears it.
            this.font = font;
            this.fontName = font.Name;
            this.fontSize = font.Size;
            this.bold = font.Bold;
            this.italic = font.Italic;
            this.strikeout = font.Strikeout;
            this.underline = font.Underline;
            this.textBrush = new SolidTextBrush(color);
        }

        /// <summary>
        /// Unlike the Font-based constructor, nothing is cached here; the Font is built on first
        /// read.
        /// </summary>
        public TextStyle(string fontName, float fontSize, Color color, bool bold = false, bool italic = false, bool underline = false, bool strikeout = false)
        {
            this.fontName = fontName;
            this.fontSize = fontSize;
            this.bold = bold;
            this.italic = italic;
            this.underline = underline;
            this.strikeout = strikeout;
            this.textBrush = new SolidTextBrush(color);
        }

        /// <summary>
        /// Copies references, not objects: brushes, pens and the cached Font are shared with the
        /// source style.
        /// </summary>
        public TextStyle(TextStyle style)
        {
            this.name = style.name;
            this.backgroundBrush = style.backgroundBrush;
            this.border = style.border;
            this.font = style.font;
            this.fontName = style.fontName;
            this.fontSize = style.fontSize;
            this.bold = style.bold;
            this.italic = style.italic;
            this.underline = style.underline;
            this.strikeout = style.strikeout;
            this.textBrush = style.textBrush;
            this.underlinePen = style.underlinePen;
            this.shadow = style.shadow;
            this.textPosition = style.textPosition;
            this.textPositionAdjustment = style.textPositionAdjustment;
            this.relativeFontSize = style.relativeFontSize;
        }

        public override bool Equals(object obj)
        {
            TextStyle other = obj as TextStyle;
            if (other == null)
            {
                return false;
            }
            // Name and the cached Font are not compared. Brushes and border use the != operator,
            // and font size and the float position settings must match exactly.
            if (other.backgroundBrush != this.backgroundBrush ||
                other.border != this.border ||
                other.fontName != this.fontName ||
                other.fontSize != this.fontSize ||
                other.bold != this.bold ||
                other.italic != this.italic ||
                other.underline != this.underline ||
                other.strikeout != this.strikeout ||
                other.textBrush != this.textBrush)
            { 
                return false;
            }
            // If either underline pen is null, both must be null; otherwise the next check
            // compares them with Equals.
            if (other.underlinePen == null || this.underlinePen == null)
            {
                if (other.underlinePen != this.underlinePen)
                {
                    return false;
                }
            }
            if (other.underlinePen != null && !other.underlinePen.Equals(this.underlinePen))
            {
                return false;
            }
            if (other.shadow != this.shadow ||
                other.textPosition != this.textPosition ||
                other.textPositionAdjustment != this.textPositionAdjustment ||
                other.relativeFontSize != this.relativeFontSize)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a style element that holds only non-default attributes: false flags, a zero size,
        /// Normal position and the default adjustment and relative size are left out, and
        /// FromXElement restores them. Numbers use the invariant culture, so 10.5 is written as
        /// "10.5".
        /// </summary>
        public void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("style");
            if (!String.IsNullOrEmpty(this.name))
            {
                writer.WriteAttributeString("name", this.name);
            }
            if (!String.IsNullOrEmpty(this.FontName))
            {
                writer.WriteAttributeString("font-name", this.fontName);
            }
            if (fontSize != 0f)
            {
                writer.WriteAttributeString("font-size", fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            if (this.bold)
            {
                writer.WriteAttributeString("font-bold", XmlUtils.BooleanToString(this.bold));
            }
            if (this.italic)
            {
                writer.WriteAttributeString("font-italic", XmlUtils.BooleanToString(this.italic));
            }
            if (this.underline)
            {
                writer.WriteAttributeString("font-underline", XmlUtils.BooleanToString(this.underline));
            }
            if (this.strikeout)
            {
                writer.WriteAttributeString("font-strikeout", XmlUtils.BooleanToString(this.strikeout));
            }
            if (this.textPosition != TextPositionKind.Normal)
            {
                writer.WriteAttributeString("text-pos", TextPositionToString(this.textPosition));
            }
            if (this.textPositionAdjustment != TextStyle.DefaultTextPositionAdjustment)
            {
                writer.WriteAttributeString("pos-adjustment", this.textPositionAdjustment.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            if (this.relativeFontSize != TextStyle.DefaultRelativeFontSize)
            {
                writer.WriteAttributeString("relative-size", this.relativeFontSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            if (this.shadow)
            {
                writer.WriteAttributeString("shadow", XmlUtils.BooleanToString(this.shadow));
            }
            // Each brush is nested in its own text or background element, and FromXElement reads
            // it back by taking that element's first child.
            if (this.textBrush != null)
            {
                writer.WriteStartElement("text");
                this.textBrush.SaveToXml(writer);
                writer.WriteEndElement();
            }
            if (this.backgroundBrush != null)
            {
                writer.WriteStartElement("background");
                this.backgroundBrush.SaveToXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Unknown values map to Normal in both directions, so text-pos round-trips for the three
        /// known kinds.
        /// </summary>
        private static string TextPositionToString(TextPositionKind textPosition)
        {
            switch (textPosition)
            {
                case TextPositionKind.Normal: return "Normal";
                case TextPositionKind.Subscript: return "Subscript";
                case TextPositionKind.Superscript: return "Superscript";
            }
            return "Normal";
        }

        private static TextPositionKind TextPositionFromString(string textPosition)
        {
            switch (textPosition)
            {
                case "Normal": return TextPositionKind.Normal;
                case "Subscript": return TextPositionKind.Subscript;
                case "Superscript": return TextPositionKind.Superscript;
            }
            return TextPositionKind.Normal;
        }

        /// <summary>
        /// Returns null for a null element. Starts from a default style but overwrites the font
        /// fields, so a missing font-size becomes 0 rather than 12 and missing flags become false,
        /// while a missing adjustment or relative size keeps its default.
        /// </summary>
        public static TextStyle FromXElement(XElement xElem)
        {
            if (xElem == null)
            {
                return null;
            }
            var style = new TextStyle();

            string name = XmlUtils.GetValue(xElem.Attribute("name"));
            style.name = name;
            style.fontName = XmlUtils.GetValue(xElem.Attribute("font-name"));
            style.fontSize = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("font-size")), 0f);
            style.bold = XmlUtils.GetBooleanValue(xElem.Attribute("font-bold"), false);
            style.italic = XmlUtils.GetBooleanValue(xElem.Attribute("font-italic"), false);
            style.underline = XmlUtils.GetBooleanValue(xElem.Attribute("font-underline"), false);
            style.strikeout = XmlUtils.GetBooleanValue(xElem.Attribute("font-strikeout"), false);
            style.shadow = XmlUtils.GetBooleanValue(xElem.Attribute("shadow"), false);


            var textStyleElement = xElem.Element("text");
            if (textStyleElement != null)
            {
                style.textBrush = TextBrush.LoadFromXml(textStyleElement.Elements().FirstOrDefault());
            }
            var backgroundStyleElement = xElem.Element("background");
            if (backgroundStyleElement != null)
            {
                style.backgroundBrush = TextBrush.LoadFromXml(backgroundStyleElement.Elements().FirstOrDefault());
            }

            style.textPosition = TextPositionFromString(XmlUtils.GetValue(xElem.Attribute("text-pos")));
            style.textPositionAdjustment = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("pos-adjustment")), TextStyle.DefaultTextPositionAdjustment);
            style.relativeFontSize = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("relative-size")), TextStyle.DefaultRelativeFontSize);
            

            return style;
        }

        /// <summary>
        /// Adds up field hashes and weights the flags by small primes, so bold alone adds 2 and
        /// italic alone adds 3; name is left out, as it is in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            if (this.fontName != null)
            {
                hash += this.fontName.GetHashCode();
            }
            hash += fontSize.GetHashCode();
            hash += this.bold.GetHashCode() * 2;
            hash += this.italic.GetHashCode() * 3;
            hash += this.strikeout.GetHashCode() * 5;
            hash += this.underline.GetHashCode() * 7;
            hash += this.textPosition.GetHashCode();
            hash += this.textPositionAdjustment.GetHashCode();
            hash += this.relativeFontSize.GetHashCode();
            if (this.textBrush != null)
            {
                hash += this.textBrush.GetHashCode();
            }
            if (this.backgroundBrush != null)
            {
                hash += this.backgroundBrush.GetHashCode() * 3;
            }
            if (this.border != null)
            {
                hash += this.border.GetHashCode();
            }
            if (this.underlinePen != null)
            {
                hash += this.underlinePen.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Null-tolerant wrapper around the copy constructor.
        /// </summary>
        public static TextStyle Copy(TextStyle textStyle)
        {
            if (textStyle == null)
            {
                return null;
            }
            return new TextStyle(textStyle);
        }

        /// <summary>
        /// Falls back to the stock black brush when no text brush is set; otherwise the brush is
        /// produced for the given graphics and bounds.
        /// </summary>
        public Brush GetTextBrush( 
            GarreTix.Common.Drawing.IGraphics g, 
            RectangleF bounds)
        {
            if (this.textBrush == null)
            {
                return Brushes.Black;
            }

            return this.TextBrush.GetBrush(g, bounds);
        }

        /// <summary>
        /// Starts from a copy of the argument and lets this style override only its background
        /// brush, text brush and cached Font where they are set; all other attributes come from the
        /// argument. A Font carried over this way is returned as is until a setter on the result
        /// clears it.
        /// </summary>
        public TextStyle CombineWith(
            TextStyle textStyle)
        {
            TextStyle result = new TextStyle(textStyle);
            if (this.backgroundBrush != null)
            {
                result.backgroundBrush = this.backgroundBrush;
            }
            if (this.textBrush != null)
            {
                result.textBrush = this.textBrush;
            }
            if (this.font != null)
            {
                result.font = this.font;
            }
            return result;
        }

        public static FontStyle GetFontStyle(
            bool bold,
            bool italic,
            bool underline,
            bool strikeout)
        {
            // Combines the booleans into flags: bold with strikeout gives Bold | Strikeout, and
            // all false gives Regular (0).
            FontStyle style = 0;
            if (bold)
            {
                style |= FontStyle.Bold;
            }
            if (italic)
            {
                style |= FontStyle.Italic;
            }
            if (underline)
            {
                style |= FontStyle.Underline;
            }
            if (strikeout)
            {
                style |= FontStyle.Strikeout;
            }
            return style;
        }

        /// <summary>
        /// Black when no text brush is set, matching the fallback in GetTextBrush.
        /// </summary>
        public Color GetForeColor()
        {
            if (this.textBrush == null)
            {
                return Color.Black;
            }
            return this.textBrush.GetColor();
        }
    }
}
