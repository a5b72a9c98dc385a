/*
 * Builds a table of contents from the laid-out text. GetAllHeadings walks every rendered part in
 * line order. It tracks when the paragraph changes and, for each heading paragraph, gathers its
 * text, its number and a page number. GenerateTableOfContent turns that list into formatted text.
 * InsertTableOfContent inserts the table, has the renderer lay the text out again, and then swaps
 * in a regenerated table. This makes the page numbers reflect the space the table itself takes up.
 */
using ElleRen.Core.Generation.Documentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Core.TextRendering
{
    public class TableOfContentGenerator
    {
        private RenderedTextCache rendering;

        public TableOfContentGenerator(RenderedTextCache rendering)
        {
            this.rendering = rendering;
        }

        public void InsertTableOfContent(TextRenderer renderer, int index)
        {
            var text = this.rendering.FormattedText;

            // This runs before the table exists in the text, so its page numbers come from the
            // layout without it.
            var tocWithEstimatedPageNumbers = GenerateTableOfContent();
            text.InsertText(tocWithEstimatedPageNumbers, index);

            // Laying out again with the table in place shifts the later headings onto new pages,
            // which the second generation then reads.
            renderer.Calculate();

            var tocWithCorrecPageNumbers = GenerateTableOfContent();

            // The estimated length is used because that is the text now sitting at index; the
            // corrected table may differ in length, for example when a page number grows from 9 to
            // 10.
            text.DeleteText(index, tocWithEstimatedPageNumbers.Length);

            text.InsertText(tocWithCorrecPageNumbers, index);
        }

        public FormattedText GenerateTableOfContent()
        {
            var headingInfos = this.GetAllHeadings();
            var text = new FormattedText();

            foreach (var headingInfo in headingInfos)
            {
                // Each heading yields one line such as "1.2 Intro ......... 3".
                text.AppendText(headingInfo.Number, text.DefaultStyle);
                text.AppendText(" ", text.DefaultStyle);
                text.AppendText(headingInfo.Text, text.DefaultStyle);
                text.AppendText(" ......... ", text.DefaultStyle);
                text.AppendText(headingInfo.PageNumber.ToString(), text.DefaultStyle);
                text.AppendText(FormattedText.NewLine, text.DefaultStyle);
            }

            return text;
        }

        public List<HeadingInfo> GetAllHeadings()
        {
            var headingInfos = new List<HeadingInfo>();

            // Starting at null makes the first rendered part count as a paragraph change.
            FormattedParagraph currentParagraph = null;
            var headingText = new StringBuilder();

            // This is never reset between headings, so a heading paragraph without its own number
            // element reuses the previous number.
            string currentHeadingNumber = "";
            bool isInHeading = false;

            int currentPageNumber = 0;

            foreach (var line in this.rendering.RenderedLines)
            {
                foreach (var renderedPart in line.RenderedParts)
                {
                    var currentTextPart = renderedPart.TextPart;
                    var paragraph = currentTextPart.Paragraph;

                    if (paragraph != currentParagraph)
                    {
                        // A heading is recorded only once the paragraph changes, meaning all of
                        // its parts have been seen.
                        if (isInHeading && !String.IsNullOrEmpty(currentHeadingNumber))
                        {
                            // This skips a heading whose number equals the last recorded one, such
                            // as a heading that reuses a stale number.
                            if (headingInfos.Count == 0 || 
                                (headingInfos.Count > 0 && headingInfos.Last().Number != currentHeadingNumber))
                            {
                                // This overwrites the start page with the page of the first part
                                // of the paragraph that follows the heading.
                                currentPageNumber = renderedPart.Line.ParentPage.Index + 1;
                                headingInfos.Add(new HeadingInfo(currentHeadingNumber, headingText.ToString(), currentPageNumber));
                            }
                        }

                        if (paragraph.Definition.IsHeading())
                        {
                            headingText = new StringBuilder();
                            isInHeading = true;
                            currentPageNumber = renderedPart.Line.ParentPage.Index + 1;
                        }
                        else
                        {
                            isInHeading = false;
                        }

                        currentParagraph = paragraph;
                    }

                    if (isInHeading)
                    {
                        bool isHeadingNumber = false;

                        // Only a marked part wrapping a template element that evaluates at render
                        // time with the "Document.HeadingNumber" command supplies the number; its
                        // rendered text becomes the number.
                        if (currentTextPart.Type == TextPartType.Marked &&
                            currentTextPart.InlineObject is TemplateInlineElement &&
                            (currentTextPart.InlineObject as TemplateInlineElement).Element.EvaluateAtRendering &&
                            (currentTextPart.InlineObject as TemplateInlineElement).Element is TemplateElements.TemplateElement &&
                            ((currentTextPart.InlineObject as TemplateInlineElement).Element as TemplateElements.TemplateElement).Command == "Document.HeadingNumber")
                        {
                            currentHeadingNumber = currentTextPart.Text;
                            isHeadingNumber = true;
                        }

                        // Line and page breaks, and the number part itself, are kept out of the
                        // heading text.
                        if (!isHeadingNumber && 
                            currentTextPart.Type != TextPartType.LineBreak &&
                            currentTextPart.Type != TextPartType.PageBreak)
                        {
                            headingText.Append(currentTextPart.Text);
                        }
                    }
                }
            }

            // This records the last heading when the rendered lines end inside it, using the page
            // on which that heading started.
            if (isInHeading && !String.IsNullOrEmpty(currentHeadingNumber))
            {
                if (headingInfos.Count == 0 || 
                    (headingInfos.Count > 0 && headingInfos.Last().Number != currentHeadingNumber))
                {
                    headingInfos.Add(new HeadingInfo(currentHeadingNumber, headingText.ToString(), currentPageNumber));
                }
            }

            return headingInfos;
        }
    }
}
