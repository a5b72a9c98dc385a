/*
 * Only settable properties, no logic: the four texts start null, and each font is a new Arial font
 * for every instance, sized in points from 28 bold for the title down to 10 for paragraphs, with
 * both headings bold.
 */
using System.Drawing;

namespace ElleRen.Core.Exporting.Documentation
{
    /// <summary>
    /// The title page's texts and the fonts of a generated documentation.
    /// </summary>
    public class DocumentationSettings
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string Author { get; set; }

        public string Company { get; set; }

        public Font TitleFont { get; set; } = new Font("Arial", 28f, FontStyle.Bold);

        public Font SubtitleFont { get; set; } = new Font("Arial", 18f);

        public Font AuthorFont { get; set; } = new Font("Arial", 12f);

        public Font Heading1Font { get; set; } = new Font("Arial", 16f, FontStyle.Bold);

        public Font Heading2Font { get; set; } = new Font("Arial", 13f, FontStyle.Bold);

        public Font ParagraphFont { get; set; } = new Font("Arial", 10f);
    }
}
