/*
 * Holds the font, color, alignments and flags with which one kind of text is drawn. It builds a
 * brush for the color when first asked, and writes and reads these settings as the attributes of
 * one XML element. A style owns only its brush: the font is shared with copies and is replaced,
 * never changed, when a style flag is set. TextStyleGroup takes its starting values from the first
 * of several styles and passes each font or font-style change on to all of them, so one object can
 * edit them together.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// How one kind of an element's texts (name, text, stereotypes, tagged values ...) is drawn:
    /// font, color, alignment. UseDefaultStyle makes it follow the element's text style.
    /// </summary>
    [Serializable]
    public class TextStyle : IDisposable
    {
        private Font font;
        private Color color;
        /// <summary>
        /// Not serialized, so a deserialized style starts with no brush and Brush rebuilds it on
        /// first use.
        /// </summary>
        [NonSerialized]
        private Brush brush;

        public TextStyle(Font font, Color color, StringAlignment horizontalAlignment, StringAlignment verticalAlignment)
        {
            this.font = font;
            this.color = color;
            this.HorizontalAlignment = horizontalAlignment;
            this.VerticalAlignment = verticalAlignment;
        }

        /// <summary>A copy; the font is shared (fonts don't change).</summary>
        public TextStyle(TextStyle style)
            : this(style.font, style.color, style.HorizontalAlignment, style.VerticalAlignment)
        {
            // The chained constructor copies only the font, color and alignments, so the three
            // flags have to be copied here.
            this.UseDefaultStyle = style.UseDefaultStyle;
            this.FitTextToBounds = style.FitTextToBounds;
            this.Shadow = style.Shadow;
        }

        public virtual Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>Turn that style of the font on or off.</summary>
        public bool FontBold
        {
            // With a null font, every style flag reads false, and setting one does nothing.
            get { return font != null && font.Bold; }
            set { SetFontStyle(FontStyle.Bold, value); }
        }

        public bool FontItalic
        {
            get { return font != null && font.Italic; }
            set { SetFontStyle(FontStyle.Italic, value); }
        }

        public bool FontStrikeout
        {
            get { return font != null && font.Strikeout; }
            set { SetFontStyle(FontStyle.Strikeout, value); }
        }

        public bool FontUnderline
        {
            get { return font != null && font.Underline; }
            set { SetFontStyle(FontStyle.Underline, value); }
        }

        protected virtual void SetFontStyle(FontStyle flag, bool on)
        {
            if (font == null) return;
            // Sets or clears only the one flag and keeps the others: an italic font with Bold
            // turned on gives Bold|Italic. A new Font is made only when the style really changes,
            // and the old one is not disposed, since copies may still hold it.
            FontStyle style = on ? font.Style | flag : font.Style & ~flag;
            if (style != font.Style) font = new Font(font, style);
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                // Dropping the brush makes the Brush getter build a new one; otherwise it would
                // keep painting in the old color.
                brush?.Dispose();
                brush = null;
            }
        }

        /// <summary>A brush of the color, made when first asked for.</summary>
        public Brush Brush
        {
            get { return brush ?? (brush = new SolidBrush(color)); }
        }

        public StringAlignment HorizontalAlignment { get; set; }
        public StringAlignment VerticalAlignment { get; set; }
        public bool UseDefaultStyle { get; set; }
        public bool FitTextToBounds { get; set; }
        public bool Shadow { get; set; }

        public ContentAlignment GetContentAlignment()
        {
            // Any alignment other than Near or Center counts as Far (row or column 2). For
            // example, Center vertically and Far horizontally give 1 << (1*4+2) = 64, which is
            // MiddleRight.
            int row = VerticalAlignment == StringAlignment.Near ? 0 : VerticalAlignment == StringAlignment.Center ? 1 : 2;
            int column = HorizontalAlignment == StringAlignment.Near ? 0 : HorizontalAlignment == StringAlignment.Center ? 1 : 2;
            // ContentAlignment holds one bit per cell: TopLeft 1, TopCenter 2 ... BottomRight 0x400.
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        /// <summary>The same style with another font style (bold, italic ...).</summary>
        public static TextStyle WithDifferentFontStyle(TextStyle style, FontStyle fontStyle)
        {
            TextStyle result = new TextStyle(style);
            // Unlike FontBold and the others, this replaces the font's whole style: a bold font
            // given Italic comes back italic only.
            result.font = new Font(style.font, fontStyle);
            return result;
        }

        public void Save(XmlWriter xw, string elementName)
        {
            xw.WriteStartElement(elementName);
            xw.WriteAttributeString("font", ItemStyle.FontToString(font));
            xw.WriteAttributeString("color", ItemStyle.ColorToString(color));
            xw.WriteAttributeString("align", HorizontalAlignment.ToString());
            xw.WriteAttributeString("valign", VerticalAlignment.ToString());
            // The three flags are written only when set, and FromXElement reads a missing one as
            // false.
            if (UseDefaultStyle) xw.WriteAttributeString("default", "true");
            if (FitTextToBounds) xw.WriteAttributeString("fit", "true");
            if (Shadow) xw.WriteAttributeString("shadow", "true");
            xw.WriteEndElement();
        }

        /// <summary>Reads what Save wrote; without the element, the given style stays.</summary>
        public static TextStyle FromXElement(XElement elem, TextStyle otherwise)
        {
            if (elem == null) return otherwise;
            // A missing or unreadable alignment leaves TryParse's default value,
            // StringAlignment.Near.
            Enum.TryParse((string)elem.Attribute("align"), out StringAlignment align);
            Enum.TryParse((string)elem.Attribute("valign"), out StringAlignment valign);
            return new TextStyle(ItemStyle.FontFromString((string)elem.Attribute("font")),
                DrawingUtils.HexToColor((string)elem.Attribute("color")), align, valign)
            {
                // Only the exact text "true" turns a flag on, which matches what Save writes.
                UseDefaultStyle = (string)elem.Attribute("default") == "true",
                FitTextToBounds = (string)elem.Attribute("fit") == "true",
                Shadow = (string)elem.Attribute("shadow") == "true"
            };
        }

        public void Dispose()
        {
            // Frees only the brush and leaves the shared font alone. The style stays usable,
            // because Brush makes a new brush when it is next asked for.
            brush?.Dispose();
            brush = null;
        }
    }

    /// <summary>
    /// A text style that stands for several (all the text styles of an item style): a font or a
    /// font style set on it is set on each of them.
    /// </summary>
    public class TextStyleGroup : TextStyle
    {
        private readonly List<TextStyle> styles;

        public TextStyleGroup(IEnumerable<TextStyle> styles)
            : this(styles.Where(x => x != null).ToList())
        {
        }

        /// <summary>
        /// Takes its own font, color, alignments and flags from the first non-null style, so at
        /// least one is needed.
        /// </summary>
        private TextStyleGroup(List<TextStyle> styles)
            : base(styles[0])
        {
            this.styles = styles;
        }

        public IReadOnlyList<TextStyle> Styles => styles;

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                // Every style gets the same Font object; it is shared, not copied.
                foreach (TextStyle style in styles) style.Font = value;
            }
        }

        protected override void SetFontStyle(FontStyle flag, bool on)
        {
            base.SetFontStyle(flag, on);
            foreach (TextStyle style in styles)
            {
                // Only the four flags that have properties are passed on, and each style's setter
                // then runs that style's own SetFontStyle. Any other flag changes only the group's
                // font.
                switch (flag)
                {
                    case FontStyle.Bold: style.FontBold = on; break;
                    case FontStyle.Italic: style.FontItalic = on; break;
                    case FontStyle.Strikeout: style.FontStrikeout = on; break;
                    case FontStyle.Underline: style.FontUnderline = on; break;
                }
            }
        }
    }
}
