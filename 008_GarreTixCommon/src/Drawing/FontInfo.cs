using System.ComponentModel;
using System.Drawing;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// The parts of a font as the settings store it in text ("Arial, 10pt, style=Bold"): family,
    /// size, unit and style; GetFont makes the font again.
    /// </summary>
    public class FontInfo
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public FontStyle Style { get; set; }
        public GraphicsUnit Unit { get; set; } = GraphicsUnit.Point;

        /// <summary>The parts of a font written by the font converter; null for an empty text.</summary>
        public static FontInfo ParseFontString(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            using var font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(text);
            return font == null ? null : new FontInfo { Name = font.Name, Size = font.Size, Style = font.Style, Unit = font.Unit };
        }

        public Font GetFont() => new Font(Name, Size, Style, Unit);
    }
}
