using System.Linq;

using SD = System.Drawing;

using MD = MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;

namespace ElleRen.Exporting.Documentation
{
    /// <summary>
    /// Provides documentation utility methods.
    /// </summary>
    public static class DocumentUtils
    {
        /// <summary>
        /// Gets the MD.Font from SD.Font.
        /// </summary>
        /// <param name="font">
        /// SD.Font instance.
        /// </param>
        /// <returns>
        /// Resulted font.
        /// </returns>
        public static MD.Font GetFont(SD.Font font)
        {
            MD.Font result = new MD.Font(font.Name);
            // The System.Drawing size is used as a point value, which assumes the font was created
            // in points.
            result.Size = new MD.Unit(font.Size);
            result.Bold = font.Bold;
            result.Italic = font.Italic;
            // MigraDoc has several underline styles; any underlined source font maps to a single
            // line.
            if (font.Underline)
            {
                result.Underline = MD.Underline.Single;
            }
            else
            {
                result.Underline = MD.Underline.None;
            }
            return result;
        }

        /// <summary>
        /// Gets the MD.Font from SD.Font.
        /// </summary>
        /// <param name="font">
        /// SD.Font instance.
        /// </param>
        /// <returns>
        /// Resulted font.
        /// </returns>
        public static MD.Font GetFont(SD.Font font, SD.Color color)
        {
            MD.Font result = new MD.Font(font.Name);
            result.Size = new MD.Unit(font.Size);
            result.Bold = font.Bold;
            result.Italic = font.Italic;
            if (font.Underline)
            {
                result.Underline = MD.Underline.Single;
            }
            else
            {
                result.Underline = MD.Underline.None;
            }
            result.Color = new MD.Color(color.A, color.R, color.G, color.B);
            return result;
        } //GetFont
    } //class DocumentUtils
}
