using ElleRen.Core.TextRendering;
using System.Collections.Generic;
using DocumentLibrary.Document;
using ElleRen.Core.Projecting;
using DocumentLibrary.Document.Values;
using System.Drawing;
using ElleRen.Core.TextRendering.Objects;
using ElleRen.Core.Generation.Documentation;

namespace ElleRen.Forms.ProjectDocumenting.Builder
{
    public class DocumentBuilder
    {
        FormattedText input;

        DocumentLibrary.Document.Page currentPage;
        //The document being created
        DocumentLibrary.Document.Document output = new DocumentLibrary.Document.Document();

        /// <summary>
        /// Create a new document based on the source
        /// </summary>
        public DocumentBuilder(FormattedText input)
        {
            this.input = input;
        }

        /// <summary>
        /// Build a document from the source FormattedText
        /// </summary>
        internal DocumentLibrary.Document.Document Build()
        {
            //Go through each page and add it to the document
            foreach (var page in input.CalculatedPages)
            {
                //Add a new page with the sizes and margins of the source page
                SizeF size = page.Page.GetSize(LengthUnit.Milimeter);
                float pageWidth = size.Width;
                float pageHeight = size.Height;
                // Margins are read in millimetres, matching the millimetre page size set below, so
                // both use one unit.
                Margin margins = GetDocumentMargins(page.Page.GetMargins(LengthUnit.Milimeter));
                currentPage = new DocumentLibrary.Document.Page(new PageSettings(pageWidth, pageHeight, UnitType.Milimeter));
                currentPage.Settings.Margin = margins;
                output.AddPage(currentPage);

                //Add text
                List<TextPart> pageParts = new List<TextPart>();
                // SelectParts picks this page's parts out of the shared input.Parts, so every page
                // yields its own paragraph list, and a paragraph split across pages becomes two
                // paragraphs.
                pageParts.AddRange(page.SelectParts(input.Parts));
                currentPage.Paragraphs = GetParagraphs(pageParts);
            }

            //Add header and footer to document
            output.Header = GetParagraphs(input.CalculatedPages[0].Header.Text.Parts);
            // Header and footer are taken from the first calculated page only and shared by the
            // whole document; this indexes CalculatedPages[0], so an input with no calculated
            // pages throws here instead of returning an empty document.
            output.Footer = GetParagraphs(input.CalculatedPages[0].Footer.Text.Parts);
            return output;
        }

        //Convert the margins to document-supported margins
        private DocumentLibrary.Document.Margin GetDocumentMargins(Margins margins)
        {
            DocumentLibrary.Document.Margin ret = new DocumentLibrary.Document.Margin(margins.Left, margins.Right, margins.Top, margins.Bottom, UnitType.Milimeter);
            return ret;
        }

        //Convert a table into a document-supported table
        private DocumentLibrary.Document.Table GetTable(TableObject tableObject)
        {
            //Create base table
            DocumentLibrary.Document.Table t = new DocumentLibrary.Document.Table();
            t.AssociatedTableObject = tableObject;
            // Source sizes are in points and are divided by 72 to give inches, e.g. 144 points
            // becomes an InValue of 2 inches. Images, rows and columns use the same conversion.
            t.Width = new InValue(tableObject.Size.Width / 72f);
            t.Height = new InValue(tableObject.Size.Height / 72f);

            //Add columns
            for (int i = 0; i < tableObject.ColumnCount; i++)
            {
                t.Columns.Add(new InValue(tableObject.ColumnSizes[i] / 72d));
            }

            //Add rows
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                // Each row is added before any cell is filled, so the cell loop below relies on
                // Rows and their Cells already existing for every index.
                t.AddRow(new TableRow() { Height = new InValue(tableObject.RowSizes[i] / 72d) });
            }

            //For every intersection, add a cell
            for (int x = 0; x < tableObject.ColumnCount; x++)
            {
                // Cells are indexed [column, row] in the source but [row][column] in the output,
                // so x and y are deliberately swapped between the two sides. Cells that are null
                // or have no text keep the output table's default cell with no background colour.
                for (int y = 0; y < tableObject.RowCount; y++)
                {
                    var cell = tableObject.Cells[x, y];
                    if (cell != null && cell.Text != null)
                    {
                        t.Rows[y].Cells[x].BackgroundColor = output.GetColor(cell.BackgroundColor);
                        t.Rows[y].Cells[x].Paragraphs = GetParagraphs(cell.Text.Parts);
                    }
                }
            }

            return t;
        }

        //Convert text parts into paragraph(s)
        private List<Paragraph> GetParagraphs(IEnumerable<TextPart> parts)
        {
            //Create a list of paragraphs to output
            List<Paragraph> result = new List<Paragraph>();
            Paragraph currentParagraph = null;

            //Keep track of the paragraph definition
            ParagraphDefinition lastParagraphLanguage = null;

            //Go through each text section
            foreach (var part in parts)
            {
                //If it is a new paragraph, then add
                if (lastParagraphLanguage != part.Paragraph)
                {
                    lastParagraphLanguage = part.Paragraph;
                    currentParagraph = new Paragraph();
                    //Set paragraph properties based on the paragraph definition
                    currentParagraph.HorizontalAlignment = lastParagraphLanguage.HorizontalAlignment;
                    currentParagraph.LeftIndent = lastParagraphLanguage.LeftIndent;
                    currentParagraph.RightIndent = lastParagraphLanguage.RightIndent;
                    currentParagraph.FirstLineIndent = lastParagraphLanguage.FirstLineIndent;
                    currentParagraph.LineSpacing = lastParagraphLanguage.LineSpacing;
                    currentParagraph.HeaderLevel = lastParagraphLanguage.GetHeadingLevel();
                    currentParagraph.IsBulletedList = lastParagraphLanguage.ParagraphType == ParagraphType.BulletedList;
                    currentParagraph.IsNumberedList = lastParagraphLanguage.ParagraphType == ParagraphType.OrderedList;
                    currentParagraph.IsNumberedListReset = lastParagraphLanguage.ParagraphType == ParagraphType.ResetList;
                    result.Add(currentParagraph);
                }

                //If the paragraph object exists, add to it
                if (currentParagraph != null)
                {
                    //If this text part contains an inline object, process it as an object
                    if (part.InlineObject != null)
                    {
                        InlineObject o = part.InlineObject;
                        //If this inline element is a template "source code" element, add the text as regular text
                        if (o is TemplateInlineElement)
                        {
                            TemplateInlineElement source = (TemplateInlineElement)o;
                            // The nested object replaces o, so a template that wraps an image or
                            // table falls through to the checks below. With no nested object, the
                            // part's own text is kept instead, at offset 0 with its style.
                            o = source.NestedObject;
                            //If there is no actual object (not inline code), then add as text
                            if (o == null)
                            {
                                //Add as regular text
                                currentParagraph.Elements.Add(GetParagraphText(new TextPart(part.Text, 0, part.Style)));
                            }
                        }

                        //If it is an image object, add the image to the paragraph
                        if (o is ImageObject)
                        {
                            ImageObject image = (ImageObject)o;
                            currentParagraph.Elements.Add(GetImage(image));
                        }

                        //If the object is a table object, add the table to the paragraph
                        else if (o is TableObject)
                        {
                            TableObject table = (TableObject)o;
                            currentParagraph.Elements.Add(GetTable(table));
                        }
                    }
                    //Add text
                    else if (part.Type == TextPartType.Normal || part.Type == TextPartType.MetaData)
                    {
                        currentParagraph.Elements.Add(GetParagraphText(part));
                    }
                }
            }

            return result;
        }

        //Convert an image object to a document-supported image
        private DocumentImage GetImage(ImageObject imgObj)
        {
            DocumentImage img = new DocumentImage(imgObj.Image) { Width = new InValue(imgObj.Size.Width / 72f), Height = new InValue(imgObj.Size.Height / 72f)};
            return img;
        }

        //Convert a text section to a paragraph text object
        private ParagraphText GetParagraphText(TextPart part)
        {
            //Create basic text with just text
            ParagraphText ret = new ParagraphText(part.Text);

            //Add in style information
            ret.Font = output.GetFont(part.Style.Font);
            // Text colour always comes from TextBrush, while a background colour is set only when
            // a BackgroundBrush is present.
            ret.Color = output.GetColor(part.Style.TextBrush.GetColor());
            if (part.Style.BackgroundBrush != null)
            {
                ret.BackgroundColor = output.GetColor(part.Style.BackgroundBrush.GetColor());
            }
            return ret;
        }
    }
}
