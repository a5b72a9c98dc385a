/*
 * A page holds its settings plus three paragraph lists: body, header and footer. Body paragraphs
 * added through AddParagraph, AddNewParagraph or AddParagraphs get their Page back-reference
 * pointed at this page before they are stored. Paragraphs put straight into the Header, Footer or
 * replaced Paragraphs lists get no back-reference.
 */
using System.Collections.Generic;

namespace DocumentLibrary.Document
{
    public class Page
    {
        PageSettings settings;
        List<UniversalParagraph> paragraphs = new List<UniversalParagraph>();
        List<UniversalParagraph> header = new List<UniversalParagraph>();
        List<UniversalParagraph> footer = new List<UniversalParagraph>();

        public PageSettings Settings
        {
            get => settings;
            set => settings = value;
        }
        public List<UniversalParagraph> Paragraphs
        {
            get => paragraphs;
            set => paragraphs = value;
        }
        public List<UniversalParagraph> Header
        {
            get => header;
            set => header = value;
        }
        public List<UniversalParagraph> Footer
        {
            get => footer;
            set => footer = value;
        }

        public Page(PageSettings settings)
        {
            this.settings = settings;
        }

        #region Methods
        /// <summary>
        /// The back-reference is set before the list changes, so a null paragraph throws without
        /// adding anything. Adding the same paragraph twice stores it twice.
        /// </summary>
        public void AddParagraph(UniversalParagraph paragraph)
        {
            paragraph.Page = this;
            paragraphs.Add(paragraph);
        }
        /// <summary>
        /// Creates an empty paragraph and sends it through AddParagraph, so it comes back already
        /// linked to this page.
        /// </summary>
        public UniversalParagraph AddNewParagraph()
        {
            UniversalParagraph paragraph = new UniversalParagraph();
            AddParagraph(paragraph);
            return paragraph;
        }
        #endregion

        #region internal
        internal void AddParagraphs(List<UniversalParagraph> paragraphs)
        {
            // Raises capacity once for the whole batch, so the loop below does not reallocate
            // repeatedly. Example: 5 stored and 3 incoming gives room for at least 8. Capacity
            // never drops below Count here, so the setter does not throw.
            this.paragraphs.Capacity += paragraphs.Count;
            foreach (UniversalParagraph paragraph in paragraphs)
            {
                AddParagraph(paragraph);
            }
        }
        #endregion
    }
}
