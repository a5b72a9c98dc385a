/*
 * Converts a System.Drawing font into a MigraDoc font by copying its name, size, bold and italic
 * flags; the second overload also copies a colour.
 */
using System;

using MigraDocCore.DocumentObjectModel;
using DocFont = MigraDocCore.DocumentObjectModel.Font;
using DocColor = MigraDocCore.DocumentObjectModel.Color;
using DrawFont = System.Drawing.Font;
using DrawColor = System.Drawing.Color;

namespace ElleRen.Core.Exporting.Documentation
{
    public static class DocumentUtils
    {
        public static DocFont GetFont(DrawFont font)
        {
            DocFont migraFont = new DocFont(font.Name);
            migraFont.Size = font.Size;
            migraFont.Bold = font.Bold;
            migraFont.Italic = font.Italic;
            // Any System.Drawing underline becomes a single MigraDoc underline, and no underline
            // becomes Underline.None.
            if (font.Underline == true)
                migraFont.Underline = Underline.Single;
            else
                migraFont.Underline = Underline.None;
            return migraFont;
        }

        public static DocFont GetFont(DrawFont font, DrawColor color)
        {
            DocFont migraFont = new DocFont(font.Name);
            migraFont.Size = font.Size;
            migraFont.Bold = font.Bold;
            migraFont.Italic = font.Italic;
            if (font.Underline == true)
                migraFont.Underline = Underline.Single;
            else
                migraFont.Underline = Underline.None;
            // The colour's alpha, red, green and blue channels are copied one to one.
            migraFont.Color = new DocColor(color.A, color.R, color.G, color.B);
            return migraFont;
        }
    }
}
