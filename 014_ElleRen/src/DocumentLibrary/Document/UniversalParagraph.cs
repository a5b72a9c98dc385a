/*
 * A paragraph is an ordered list of IParagraphElement items, such as text runs, line breaks, tabs
 * or tables. It also holds an optional ParagraphDefinition, a back-reference to its page and two
 * bullet-list flags. The text constructors seed the list with one ParagraphText, and ToString
 * joins every element's ToString in order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarreTix.Common.TextRendering;

namespace DocumentLibrary.Document
{
    public class UniversalParagraph
    {
        /// <summary>
        /// Filled by Page.AddParagraph and null until then. Paragraphs placed in headers, footers
        /// or table cells are not given one by the code shown.
        /// </summary>
        Page page;
        ParagraphDefinition definition;
        List<IParagraphElement> elements = new List<IParagraphElement>();
        bool bulletListStart;
        bool bulletListEnd;

        public Page Page
        {
            get => page;
            set => page = value;
        }
        public ParagraphDefinition Definition
        {
            get => definition;
            set => definition = value;
        }
        public bool BulletListStart
        {
            get => bulletListStart;
            set => bulletListStart = value;
        }
        public bool BulletListEnd
        {
            get => bulletListEnd;
            set => bulletListEnd = value;
        }

        public List<IParagraphElement> Elements
        {
            get => elements;
            set => elements = value;
        }

        public UniversalParagraph() { }
        public UniversalParagraph(ParagraphText text)
        {
            elements.Add(text);
        }
        public UniversalParagraph(string text)
        {
            elements.Add(new ParagraphText(text));
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Elements with no ToString override, such as ParagraphNewLine, ParagraphTab and
            // UniversalTable, add their full type name. A ParagraphText with null text adds
            // nothing.
            foreach (IParagraphElement element in elements)
            {
                result.Append(element.ToString());
            }
            return result.ToString();
        }
    }
}
