using System.Drawing;

namespace ElleRen.Exporting.Documentation
{
    /// <summary>
    /// Represents a settings of <see cref="DocumentationGenerator" /> class.
    /// </summary>
    public class DocumentationGeneratorSettings
    {
        /// <summary>
        /// Title.
        /// </summary>
        public string Title;

        /// <summary>
        /// Title font.
        /// </summary>
        public Font TitleFont;

        /// <summary>
        /// Subtitle.
        /// </summary>
        public string Subtitle;

        /// <summary>
        /// Subtitle font.
        /// </summary>
        public Font SubtitleFont;

        /// <summary>
        /// Author.
        /// </summary>
        public string Author;

        /// <summary>
        /// Author font.
        /// </summary>
        public Font AuthorFont;

        /// <summary>
        /// Company.
        /// </summary>
        public string Company;

        /// <summary>
        /// Page numbering type.
        /// </summary>
        public PageNumberType PageNumbers;

        /// <summary>
        /// Bullets.
        /// </summary>
        public string Bullets;

        /// <summary>
        /// Contents title font.
        /// </summary>
        public Font ContentsTitleFont;

        /// <summary>
        /// Heading 1 font.
        /// </summary>
        public Font Heading1Font;

        /// <summary>
        /// Heading 2 font.
        /// </summary>
        public Font Heading2Font;

        /// <summary>
        /// Paragraph font.
        /// </summary>
        public Font ParagraphFont;

        /// <summary>
        /// Indicates whether the flags are included.
        /// </summary>
        public bool IncludeFlags;

        /// <summary>
        /// Indicates whether the milestone are included.
        /// </summary>
        public bool IncludeMilestones;

        /// <summary>
        /// Indicates whether the constraints are included.
        /// </summary>
        public bool IncludeConstraints;

        /// <summary>
        /// Indicates whether the state machines are included.
        /// </summary>
        public bool IncludeStateMachines;

        /// <summary>
        /// Indicates whether the Documentation is included.
        /// </summary>
        public bool IncludeDocumentation;

        /// <summary>
        /// Indicates whether the closed actives section is included.
        /// </summary>
        public bool IncludeClosedActive;
    }
}
