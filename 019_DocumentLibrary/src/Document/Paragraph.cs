/*
 * Describes one paragraph: layout values (line spacing, space before and after, indents,
 * alignment), tab stops, list and heading markers, and an ordered list of inline elements. The
 * writers walk Elements in order and choose output by each element's runtime type, so element
 * order is output order. The string and ParagraphText constructors start the list with one text
 * element.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;
using DocumentLibrary.Document.Values;

namespace DocumentLibrary.Document
{
    public class Paragraph
    {
        /// <summary>
        /// Line spacing starts at 1, while the spacing and indent values below start at 0.
        /// </summary>
        private float lineSpacing = 1;

        private double spaceBefore = 0;
        private double spaceAfter = 0;

        private double firstLineIndent = 0;
        private double leftIndent = 0;
        private double rightIndent = 0;

        /// <summary>
        /// Not initialized here, so it keeps its type's default value until set.
        /// </summary>
        HorizontalAlignment horizontalAlignment;

        List<DefinedTab> tabs = new List<DefinedTab>();
        List<IParagraphElement> elements = new List<IParagraphElement>();

        public float LineSpacing
        {
            get { return this.lineSpacing; }
            set { this.lineSpacing = value; }
        }

        public double SpaceBefore
        {
            get { return this.spaceBefore; }
            set { this.spaceBefore = value; }
        }

        public double SpaceAfter
        {
            get { return this.spaceAfter; }
            set { this.spaceAfter = value; }
        }

        public double FirstLineIndent
        {
            get { return this.firstLineIndent; }
            set { this.firstLineIndent = value; }
        }

        public double LeftIndent
        {
            get { return this.leftIndent; }
            set { this.leftIndent = value; }
        }

        public double RightIndent
        {
            get { return this.rightIndent; }
            set { this.rightIndent = value; }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return this.horizontalAlignment; }
            set { this.horizontalAlignment = value; }
        }

        public List<DefinedTab> Tabs
        {
            get { return this.tabs; }
            set { this.tabs = value; }
        }

        /// <summary>
        /// The setter swaps the list object itself, so a list a caller fetched earlier no longer
        /// belongs to this paragraph.
        /// </summary>
        public List<IParagraphElement> Elements
        {
            get { return this.elements; }
            set { this.elements = value; }
        }

        /// <summary>
        /// The numbered, numbered-reset and bulleted flags are independent booleans; nothing here
        /// stops more than one from being true. HeaderLevel below defaults to 0.
        /// </summary>
        public bool IsNumberedList
        {
            get;
            set;
        }

        public bool IsNumberedListReset
        {
            get;
            set;
        }

        public bool IsBulletedList
        {
            get;
            set;
        }

        public int HeaderLevel
        {
            get;
            set;
        }

        public Paragraph()
        {

        }

        public Paragraph(ParagraphText text)
        {
            elements.Add(text);
        }

        /// <summary>
        /// Wraps the string in a ParagraphText as the only element.
        /// </summary>
        public Paragraph(string text)
        {
            elements.Add(new ParagraphText(text));
        }
    }
}
