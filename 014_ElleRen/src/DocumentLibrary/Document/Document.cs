/*
 * Holds a laid-out document: its pages, the paragraphs used as header and footer, and lists of the
 * colors and fonts it uses. GetColor and GetFont look up an existing entry by value and add a new
 * one, owned by this document, only when none matches. This keeps each distinct color or font
 * stored once. AddNewPage starts a page with the settings of the current last page.
 */
namespace DocumentLibrary.Document
{
    using ElleRen.Core.TextRendering;

    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class Document
    {
        private List<Page> pages = new List<Page>();
        private string name;

        private List<Paragraph> header = new List<Paragraph>();
        private List<Paragraph> footer = new List<Paragraph>();
        private List<DefinedColor> colors = new List<DefinedColor>();
        private List<DefinedFont> fonts = new List<DefinedFont>();
        private FormattedText originalText;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public List<Page> Pages
        {
            get { return this.pages; }
            set { this.pages = value; }
        }

        public List<Paragraph> Header
        {
            get { return this.header; }
            set { this.header = value; }
        }

        public List<Paragraph> Footer
        {
            get { return this.footer; }
            set { this.footer = value; }
        }

        public List<DefinedColor> Colors
        {
            get { return this.colors; }

            set { this.colors = value; }
        }

        public List<DefinedFont> Fonts
        {
            get { return this.fonts; }
            set { this.fonts = value; }
        }

        public FormattedText OriginalText
        {
            get { return this.originalText; }
            set { this.originalText = value; }
        }

        public void AddPage(Page page)
        {
            this.pages.Add(page);
        }

        public Page AddNewPage()
        {
            // Needs at least one page already present. On an empty list, LastOrDefault returns
            // null and reading Settings throws NullReferenceException.
            Page page = new Page(this.pages.LastOrDefault().Settings);

            this.AddPage(page);

            return page;
        }

        public DefinedColor GetColor(Color color)
        {
            // Uses Color's == operator, which compares the ARGB value and also whether and how the
            // color is named. So Color.Red and Color.FromArgb(255, 0, 0) end up as two entries.
            DefinedColor definedColor = this.colors.FirstOrDefault(x => x.Color == color);

            if (definedColor != null)
            {
                return definedColor;
            }
            else
            {
                DefinedColor newColor = new DefinedColor(this, color);

                this.colors.Add(newColor);

                return newColor;
            }
        }

        public DefinedFont GetFont(Font font)
        {
            // Font.Equals compares the font's settings rather than the object, so two separate
            // Font instances with the same family, size and style share one entry.
            DefinedFont definedFont = this.fonts.FirstOrDefault(x => x.Font.Equals(font));

            if (definedFont != null)
            {
                return definedFont;
            }
            else
            {
                DefinedFont newFont = new DefinedFont(this, font);

                this.fonts.Add(newFont);

                return newFont;
            }
        }
    }
}
