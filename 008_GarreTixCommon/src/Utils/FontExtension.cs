/*
 * Derives new Font objects from an existing one: toggling a style flag, switching family, setting
 * a size, or stepping to the next larger or smaller entry of a fixed size list. Style changes go
 * through FontUtils.GetAvailableStyle, so the new font is built with a style the family offers.
 * The font-creating methods return a new Font and leave the source font unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.Utils;

public static class FontExtension
{
    /// <summary>
    /// These are ascending point sizes used by CreateBigger and CreateSmaller. No entry is 0, which
    /// those methods rely on to detect that nothing was found.
    /// </summary>
    public static readonly int[] PredefinedSizes = [6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 32, 36, 40, 44, 48, 54, 60, 66, 72, 80, 88, 96];

    public static string ToNameString(this Font font) 
    {
        var result = font.Name + ", " + font.Size + ", " +
                (font.Bold ? "Bold, " : "") +
                (font.Italic ? "Italic, " : "") +
                (font.Underline ? "Underline, " : "").Trim();
        return result.Remove(result.Length - 1);
    }

    public static Font CreateFontWithNewStyle(this Font font, FontStyle flag, bool turnOn) 
    {
        // For example, Italic with flag Bold and turnOn true gives Bold | Italic, and turnOn false
        // turns Bold | Italic into Italic. The result is then narrowed to a style the family
        // supports.
        var fontStyle = font.Style;
        if (turnOn)
            fontStyle |= flag;
        else
            fontStyle &= ~flag;

        return new Font(font, FontUtils.GetAvailableStyle(font.FontFamily, fontStyle));
    }

    public static Font CreateFontWithNewFontFamily(this Font font, string fontName)
    {
        try
        {
            FontFamily fontFamily = new FontFamily(fontName);
            if (fontFamily.IsStyleAvailable(font.Style))
                return new Font(fontName, font.Size, font.Style);
            else
                return new Font(fontName, font.Size, FontUtils.GetAvailableStyle(fontFamily, font.Style));
        }
        catch
        {
            FontFamily defaultFamily = new FontFamily(SystemFonts.DefaultFont.Name);
            if (defaultFamily.IsStyleAvailable(font.Style))
                return new Font(fontName, font.Size, font.Style);
            else
                return new Font(fontName, font.Size, FontUtils.GetAvailableStyle(defaultFamily, font.Style));
        }
    }

    public static Font CreateFontWithNewSize(this Font font, int fontSize)
    {
        // Sizes below 1 are raised to 1, so 0 or negative input still yields a valid font.
        if (fontSize < 1)
            fontSize = 1;
        return new Font(font.FontFamily, fontSize, font.Style);
    }

    public static Font CreateBigger(this Font font)
    {
        var currentFontSize = font.Size;
        // Takes the next size strictly above the current one, e.g. 10.5 gives 11 and 12 gives 14.
        // When the font is already 96 or larger, FirstOrDefault yields 0 and the check below keeps
        // 96.
        var newSize = PredefinedSizes.Where(x => x > currentFontSize).OrderBy(x => x).FirstOrDefault();
        if (newSize == 0)
            newSize = PredefinedSizes.Max();
        return new Font(font.FontFamily, newSize, font.Style);
    }

    public static Font CreateSmaller(this Font font)
    {
        var currentFontSize = font.Size;
        // This mirrors CreateBigger: 12 gives 11, while a font of 6 or smaller gets 0 here, which
        // is replaced by the smallest entry, 6.
        var newSize = PredefinedSizes.Where(x => x < currentFontSize).OrderByDescending(x => x).FirstOrDefault();
        if (newSize == 0)
            newSize = PredefinedSizes.Min();
        return new Font(font.FontFamily, newSize, font.Style);
    }
}
