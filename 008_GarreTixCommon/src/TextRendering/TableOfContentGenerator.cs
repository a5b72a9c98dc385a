/*
 * Builds a table of contents from the laid-out document. GetAllHeadings walks the rendered lines
 * in order and collects each heading paragraph's number, text, page index and bookmark.
 * GenerateTableOfContent turns that list into formatted text with one line per heading.
 * InsertTableOfContent runs layout twice, because inserting the table can itself move headings
 * onto other pages. GetPartForTableOfContent finds the marked text part that stands for a table of
 * contents in a document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace GarreTix.Common.TextRendering
{
    public class TableOfContentGenerator
    {
        #region Properties

        private RenderedTextCache rendering;

        public ParagraphDefinition ParagraphDefinition { get; set; }

        #endregion

        #region Constructors

        public TableOfContentGenerator(RenderedTextCache rendering)
        {
            this.rendering = rendering;
        }

        #endregion


        #region Methods

        /// <summary>
        /// First inserts a draft table, then lays out again after invalidating sizes and positions
        /// so that page numbers reflect the table's own length. The draft's length is found as the
        /// growth of the text, text.Length minus oldLength. That many characters are then deleted
        /// at index and replaced with a table regenerated from the new layout. The ordering
        /// matters: without the second Calculate, the page numbers would describe the layout before
        /// insertion.
        /// </summary>
        public void InsertTableOfContent(TextRenderer renderer, int index)
        {
            FormattedText text = rendering.FormattedText;
            FormattedText toc = GenerateTableOfContent();
            int oldLength = text.Length;
            text.InsertText(toc, index);
            renderer.Calculate();
            renderer.Text.IncreaseSizeVersion();
            renderer.Text.InvalidateAllPositions();
            renderer.Calculate();
            FormattedText secondToc = GenerateTableOfContent();
            text.DeleteText(index, text.Length - oldLength);
            text.InsertText(secondToc, index);
        }

        /// <summary>
        /// Each heading becomes number, space, text, tab, page number and newline, all in the
        /// default style. When a bookmark exists, the page number is a marked template element
        /// "Bookmark.Page:&lt;id&gt;" that is evaluated at rendering, with the current number as
        /// its displayed text. A paragraph definition, if set, adds an empty leading paragraph with
        /// that definition.
        /// </summary>
        public FormattedText GenerateTableOfContent()
        {
            List<HeadingInfo> headings = GetAllHeadings();
            FormattedText result = new FormattedText();
            if (ParagraphDefinition != null)
            {
                result.AppendEmptyParagraph(ParagraphDefinition);
            }
            foreach (var heading in headings)
            {
                result.AppendText(heading.Number, result.DefaultStyle);
                result.AppendText(" ", result.DefaultStyle);
                result.AppendText(heading.Text, result.DefaultStyle);
                result.AppendText("\t", result.DefaultStyle);
                if (heading.BookmarkId == null)
                {
                    result.AppendText(heading.PageNumber.ToString(), result.DefaultStyle);
                }
                else
                {
                    result.AppendMarkedText(
                        heading.PageNumber.ToString(),
                        new TemplateInlineElement(
                            new TemplateElement("Bookmark.Page:" + heading.BookmarkId)
                            {
                                EvaluateAtRendering = true,
                                DisplayedInfoText = heading.PageNumber.ToString()
                            }), result.DefaultStyle);
                }

                result.AppendText(FormattedText.NewLine, result.DefaultStyle);
            }
            return result;
        }

        /// <summary>
        /// Parts are grouped by paragraph. When the paragraph changes, the finished heading is
        /// added only if it is valid and numbered, and only if its number differs from the last one
        /// added, so a repeated number is recorded once. A heading paragraph's number starts as its
        /// definition's ListNumber. A marked "Document.HeadingNumber" part overrides that number
        /// and is left out of the heading text. Line and page breaks are not added to the text.
        /// Parts whose line has no page count as page 1.
        /// </summary>
        public List<HeadingInfo> GetAllHeadings()
        {
            List<HeadingInfo> result = new List<HeadingInfo>();
            FormattedParagraph currentPara = null;
            StringBuilder builder = new StringBuilder();
            string currentNumber = "";
            bool valid = false;
            int pageIndex = 0;

            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                foreach (RenderedPart part in line.RenderedParts)
                {
                    TextPart textPart = part.TextPart;
                    FormattedParagraph parent = textPart.Paragraph;
                    if (parent != currentPara)
                    {
                        if (valid && !string.IsNullOrEmpty(currentNumber))
                        {
                            if (result.Count == 0 || (result.Count > 0 && result.Last().Number != currentNumber))
                            {
                                pageIndex = part.Line.ParentPage?.Index ?? 1;
                                result.Add(new HeadingInfo(currentNumber, builder.ToString(), pageIndex, part.TextPart.Paragraph.Definition.GetOrCreateBookmark()));
                            }
                        }
                        if (parent.Definition.IsHeading())
                        {
                            builder = new StringBuilder();
                            valid = true;
                            pageIndex = part.Line.ParentPage?.Index ?? 1;
                            currentNumber = part.TextPart.Paragraph.Definition.ListNumber;
                        }
                        else
                        {
                            valid = false;
                        }

                        currentPara = parent;
                    }

                    if (valid)
                    {
                        bool specialText = false;
                        if (textPart.Type == TextPartType.Marked)
                        {
                            var templateElem = textPart.InlineObject as TemplateInlineElement;
                            if (templateElem != null && templateElem.Element.EvaluateAtRendering)
                            {
                                var templateElement = templateElem.Element as TemplateElement;
                                if (templateElement != null && templateElement.Command == "Document.HeadingNumber")
                                {
                                    currentNumber = textPart.Text;
                                    specialText = true;
                                }
                            }
                        }
                        if (specialText == false && textPart.Type != TextPartType.LineBreak && textPart.Type != TextPartType.PageBreak)
                        {
                            builder.Append(textPart.Text);
                        }
                    }
                }
            }
            // Adds the last open heading after the loop, since no later paragraph change will
            // trigger it.
            if (valid && !string.IsNullOrEmpty(currentNumber))
            {
                if (result.Count == 0 || (result.Count > 0 && result.Last().Number != currentNumber))
                {
                    result.Add(new HeadingInfo(currentNumber, builder.ToString(), pageIndex, rendering.RenderedLines.Last().Paragraph.GetOrCreateBookmark()));
                }
            }

            return result;
        }

        /// <summary>
        /// Searches paragraphs and their parts in order and gives the first marked part whose
        /// rendering-time template command is "Document.TableOfContents", or null if there is none.
        /// </summary>
        public static TextPart GetPartForTableOfContent(FormattedText text)
        {
            foreach (FormattedParagraph paragraph in text.Paragraphs)
            {
                foreach (TextPart part in paragraph.Parts)
                {
                    if (part.Type == TextPartType.Marked)
                    {
                        var templateElem = part.InlineObject as TemplateInlineElement;
                        if (templateElem != null && templateElem.Element.EvaluateAtRendering)
                        {
                            var templateElement = templateElem.Element as TemplateElement;
                            if (templateElement != null && templateElement.Command == "Document.TableOfContents")
                            {
                                return part;
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion Methods
    }
}
