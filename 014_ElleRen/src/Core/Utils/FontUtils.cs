/*
 * Picks a font style that a given font family can render, starting from a requested combination of
 * flags and falling back step by step. The result is the request itself, the request with one flag
 * removed, or a single plain style.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public static class FontUtils
    {
        /// <summary>
        /// Checks run in a fixed order and the first available one wins. Each step in the first
        /// group strips only one flag: for Bold|Italic on a family that has only Italic, removing
        /// Bold gives Italic, so Italic is returned.
        /// </summary>
        public static System.Drawing.FontStyle GetAvailableStyle(System.Drawing.FontFamily fontFamily, System.Drawing.FontStyle tryThis)
        {
                   if (fontFamily.IsStyleAvailable(tryThis))
                    {
                        return tryThis;
                    }
                    else if (fontFamily.IsStyleAvailable(tryThis & ~System.Drawing.FontStyle.Bold))
                    {
                        return tryThis & ~System.Drawing.FontStyle.Bold;
                    }
                    else if (fontFamily.IsStyleAvailable(tryThis & ~System.Drawing.FontStyle.Italic))
                    {
                        return tryThis & ~System.Drawing.FontStyle.Italic;
                    }
                    else if (fontFamily.IsStyleAvailable(tryThis & ~System.Drawing.FontStyle.Underline))
                    {
                        return tryThis & ~System.Drawing.FontStyle.Underline;
                    }
                    else  if (fontFamily.IsStyleAvailable(tryThis & ~System.Drawing.FontStyle.Strikeout))
                    {
                        return tryThis & ~System.Drawing.FontStyle.Strikeout;
                    }
                    else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                    {
                        return System.Drawing.FontStyle.Regular;
                    }
                    else  if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                    {
                        return System.Drawing.FontStyle.Bold;
                    }
                    else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                    {
                        return System.Drawing.FontStyle.Italic;
                    }
                    else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Strikeout))
                    {
                        return System.Drawing.FontStyle.Strikeout;
                    }
                    else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Underline))
                    {
                        return System.Drawing.FontStyle.Underline;
                    }
                    else
                    {
                        return System.Drawing.FontStyle.Regular; //should not happen
                    }
        }
    }
}
