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
            this.UseDefaultStyle = style.UseDefaultStyle;
            this.FitTextToBounds = style.FitTextToBounds;
            this.Shadow = style.Shadow;
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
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
            int row = VerticalAlignment == StringAlignment.Near ? 0 : VerticalAlignment == StringAlignment.Center ? 1 : 2;
            int column = HorizontalAlignment == StringAlignment.Near ? 0 : HorizontalAlignment == StringAlignment.Center ? 1 : 2;
            // ContentAlignment holds one bit per cell: TopLeft 1, TopCenter 2 ... BottomRight 0x400.
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        /// <summary>The same style with another font style (bold, italic ...).</summary>
        public static TextStyle WithDifferentFontStyle(TextStyle style, FontStyle fontStyle)
        {
            TextStyle result = new TextStyle(style);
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
            if (UseDefaultStyle) xw.WriteAttributeString("default", "true");
            if (FitTextToBounds) xw.WriteAttributeString("fit", "true");
            if (Shadow) xw.WriteAttributeString("shadow", "true");
            xw.WriteEndElement();
        }

        /// <summary>Reads what Save wrote; without the element, the given style stays.</summary>
        public static TextStyle FromXElement(XElement elem, TextStyle otherwise)
        {
            if (elem == null) return otherwise;
            Enum.TryParse((string)elem.Attribute("align"), out StringAlignment align);
            Enum.TryParse((string)elem.Attribute("valign"), out StringAlignment valign);
            return new TextStyle(ItemStyle.FontFromString((string)elem.Attribute("font")),
                DrawingUtils.HexToColor((string)elem.Attribute("color")), align, valign)
            {
                UseDefaultStyle = (string)elem.Attribute("default") == "true",
                FitTextToBounds = (string)elem.Attribute("fit") == "true",
                Shadow = (string)elem.Attribute("shadow") == "true"
            };
        }

        public void Dispose()
        {
            brush?.Dispose();
            brush = null;
        }
    }
}
