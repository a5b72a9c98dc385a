/*
 * Pairs a Range, given by start and length through the base constructor, with a FormattedText and
 * a ParagraphDefinition. Only the text is set at construction; the paragraph definition is set
 * through its property.
 */
using GarreTix.Common.Utils;
using System.Drawing.Drawing2D;

namespace GarreTix.Common.TextRendering
{
    public class DeletedText : Range
    {
        public FormattedText Text
        {
            get { return text; }
            set { text = value; }
        }

        public ParagraphDefinition DeletedMergedParagraphDefinition
        {
            get { return deletedMergedParagraphDefinition; }
            set { deletedMergedParagraphDefinition = value; }
        }

        private FormattedText text;
        private ParagraphDefinition deletedMergedParagraphDefinition;

        public DeletedText(FormattedText text, int start, int length) : base(start, length)
        {
            this.text = text;
        }
    }
}
