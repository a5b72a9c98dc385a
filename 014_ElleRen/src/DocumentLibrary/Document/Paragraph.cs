/*
 * Models a paragraph as an ordered list of elements, such as text runs or tables. It also holds a
 * link to its page, a paragraph definition, and flags marking where a bullet list begins or ends.
 */
namespace DocumentLibrary.Document
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using ElleRen.Core.TextRendering;

    public class Paragraph
    {
        private List<IParagraphElement> elements = new List<IParagraphElement>();
        private Page page;
        private ParagraphDefinition definition;
        private Boolean bulletListStart;
        private Boolean bulletListEnd;

        public Paragraph()
        {
        }

        /// <summary>
        /// These two constructors start the element list with one text element; the parameterless
        /// one leaves it empty.
        /// </summary>
        public Paragraph(ParagraphText text)
        {
            this.elements.Add(text);
        }

        public Paragraph(String text)
        {
            this.elements.Add(new ParagraphText(text));
        }

        public Page Page
        {
            get { return this.page; }
            set { this.page = value; }
        }

        public List<IParagraphElement> Elements
        {
            get { return this.elements; }
            set { this.elements = value; }
        }

        public ParagraphDefinition Definition
        {
            get { return this.definition; }
            set { this.definition = value; }
        }

        public Boolean BulletListStart
        {
            get { return this.bulletListStart; }
            set { this.bulletListStart = value; }
        }

        public Boolean BulletListEnd
        {
            get { return this.bulletListEnd; }
            set { this.bulletListEnd = value; }
        }

        /// <summary>
        /// Joins each element's own ToString with no separator between them, so an empty paragraph
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            foreach (var element in this.elements)
            {
                builder.Append(element.ToString());
            }

            return builder.ToString();
        }
    }
}
