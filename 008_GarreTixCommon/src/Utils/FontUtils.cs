/*
 * Picks a font style that a family actually offers, and converts a family's design metrics into a
 * line height for a given font.
 */
using System.Drawing;

namespace GarreTix.Common.Utils;

public static class FontUtils
{
    public static FontStyle GetAvailableStyle(FontFamily fontFamily, FontStyle tryThis)
    {
        // Tries the exact style first, then the style with one flag removed (Bold, Italic,
        // Underline, Strikeout in that order), then a single plain style. For example, Bold |
        // Italic on a family lacking bold becomes Italic. Regular is returned if nothing matches.
        if (fontFamily.IsStyleAvailable(tryThis))
            return tryThis;
        if (fontFamily.IsStyleAvailable(tryThis & ~FontStyle.Bold))
            return tryThis & ~FontStyle.Bold;
        if (fontFamily.IsStyleAvailable(tryThis & ~FontStyle.Italic))
            return tryThis & ~FontStyle.Italic;
        if (fontFamily.IsStyleAvailable(tryThis & ~FontStyle.Underline))
            return tryThis & ~FontStyle.Underline;
        if (fontFamily.IsStyleAvailable(tryThis & ~FontStyle.Strikeout))
            return tryThis & ~FontStyle.Strikeout;
        if (fontFamily.IsStyleAvailable(FontStyle.Regular))
            return FontStyle.Regular;
        if (fontFamily.IsStyleAvailable(FontStyle.Bold))
            return FontStyle.Bold;
        if (fontFamily.IsStyleAvailable(FontStyle.Italic))
            return FontStyle.Italic;
        if (fontFamily.IsStyleAvailable(FontStyle.Strikeout))
            return FontStyle.Strikeout;
        if (fontFamily.IsStyleAvailable(FontStyle.Underline))
            return FontStyle.Underline;
        return FontStyle.Regular;
    }

    public static int GetFullHeight(Font font, int deviceDpi)
    {
        var emHeight = font.FontFamily.GetEmHeight(font.Style);
        var cellDescent = font.FontFamily.GetCellDescent(font.Style);
        var cellAscent = font.FontFamily.GetCellAscent(font.Style);
        // Scales ascent plus descent from design units by the font's line height. Integer math
        // truncates, e.g. (1854 + 434) * 15 / 2048 = 16.
        var val = (cellAscent + cellDescent) * font.Height / emHeight;
        return val;
    }
}
