/*
 * Formats a font as its name and size, followed by any bold, italic or underline flags, all
 * separated by commas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Utils
{
    public static class FontExtension
    {
        public static string ToNameString(this Font font)
        {
            string s = (font.Name + ", " + font.Size + ", " + (font.Bold ? "Bold, " : "") + (font.Italic ? "Italic, " : "") + (font.Underline ? "Underline, " : "")).Trim();
            // Every part ends in ", ", so Trim drops the last space and Remove drops the last
            // comma: "Arial, 10, Bold, " becomes "Arial, 10, Bold".
            s = s.Remove(s.Length - 1);
            return s;
        }
    }
}
