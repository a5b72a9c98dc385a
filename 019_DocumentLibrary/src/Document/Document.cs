using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GarreTix.Common.TextRendering;
using PdfSharp.Pdf;

namespace DocumentLibrary.Document
{
    public partial class Document
    {
        #region Fields

        private string name;

        #endregion

        #region Properties

        /// <summary>
        /// The name of the document.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// All the pages in the document.
        /// </summary>
        public List<Page> Pages
        {
            // Replacing this list skips AddPage, and AddNewPage afterwards copies settings from
            // the last entry in whatever list was set.
            get { return pages; }
            set { pages = value; }
        }
        private List<Page> pages = new List<Page>();

        /// <summary>
        /// The header of the document.
        /// </summary>
        public List<Paragraph> Header
        {
            get { return header; }
            set { header = value; }
        }
        private List<Paragraph> header = new List<Paragraph>();

        /// <summary>
        /// The footer of the document.
        /// </summary>
        public List<Paragraph> Footer
        {
            get { return footer; }
            set { footer = value; }
        }
        private List<Paragraph> footer = new List<Paragraph>();

        /// <summary>
        /// All defined colors for the document.
        /// </summary>
        public List<DefinedColor> Colors
        {
            // A list set here is searched and extended by GetColor, so any duplicates it holds
            // stay in place and the first match wins.
            get { return colors; }
            set { colors = value; }
        }
        private List<DefinedColor> colors = new List<DefinedColor>();

        /// <summary>
        /// All the defined fonts of the document.
        /// </summary>
        public List<DefinedFont> Fonts
        {
            get { return fonts; }
            set { fonts = value; }
        }
        private List<DefinedFont> fonts = new List<DefinedFont>();

        /// <summary>
        /// The original formatted text the document was created from.
        /// </summary>
        public FormattedText OriginalText
        {
            get { return originalText; }
            set { originalText = value; }
        }
        private FormattedText originalText;

        #endregion

        #region Methods

        /// <summary>
        /// Adds a page at the end of the document.
        /// </summary>
        /// <param name="page">The <see cref="Page"/> to add.</param>
        public void AddPage(Page page)
        {
            pages.Add(page);
        }

        /// <summary>
        /// Adds a new page to the end of the document.
        /// </summary>
        /// <returns>The newly created <see cref="Page"/>.</returns>
        public Page AddNewPage()
        {
            // If the document has no pages, LastOrDefault returns null and reading Settings
            // throws, so AddNewPage needs at least one existing page.
            Page page = new Page(pages.LastOrDefault().Settings); //Create new page with same settings as previous page.
            AddPage(page);
            return page;
        }

        /// <summary>
        /// Gets a color that is already defined in the document. If the color is not defined, it gets added to the document.
        /// </summary>
        /// <param name="color">The <see cref="Color"/> to get.</param>
        /// <returns>The <see cref="DefinedColor"/> for the given color.</returns>
        public DefinedColor GetColor(Color color)
        {
            // Colours are compared with the Color equality operator, which checks the colour value
            // and also how it was made, so a named colour and the same ARGB value count as
            // different entries.
            DefinedColor definedColor = colors.FirstOrDefault(x => x.Color == color);
            if (definedColor == null) //If the color is not defined yet, add it.
            {
                // Each distinct colour is stored once and shared, so later calls for an equal
                // colour return this same instance.
                definedColor = new DefinedColor(this, color);
                colors.Add(definedColor);
            }
            return definedColor;
        }

        /// <summary>
        /// Gets a font that is already defined in the document. If the font is not defined, it gets added to the document.
        /// </summary>
        /// <param name="font">The <see cref="Font"/> to get.</param>
        /// <returns>The <see cref="DefinedFont"/> for the given font.</returns>
        public DefinedFont GetFont(Font font)
        {
            //Check if the font is already defined.
            DefinedFont definedFont = fonts.FirstOrDefault(x => x.Font.Equals(font));
            // Matching uses Font.Equals, so fonts equal in value share one DefinedFont while the
            // first Font instance given is the one kept.
            if (definedFont == null) //If the font is not defined yet, add it.
            {
                // The new definition is given this document as its owner.
                definedFont = new DefinedFont(this, font);
                fonts.Add(definedFont);
            }
            return definedFont;
        }

        #endregion
    }
}
