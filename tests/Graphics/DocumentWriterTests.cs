/*
 * Builds one sample Document and checks what HtmlWriter, TxtWriter, RtfWriter and OdtWriter make
 * of it. The checks cover escaping of the document name, font and color markup on the heading, the
 * order of the table's cells, and the ODT package layout, read back as a zip archive.
 */
using System.Drawing;
using System.IO;
using System.IO.Compression;
using DocumentLibrary.Document;
using DocumentLibrary.Document.Values;
using DocumentLibrary.Html;
using DocumentLibrary.Rtf;
using Sim.DocumentLibrary.Odt;
using Xunit;

namespace Tests.GraphicsTests
{
    /// <summary>
    /// One document, a bold red heading line and a two-cell table, written by each writer.
    /// </summary>
    public class DocumentWriterTests
    {
        /// <summary>
        /// Builds an A4 page (21 × 29.7 cm) with "Hello" in Arial 12 bold and strikeout in red,
        /// then a paragraph holding only a 10 × 2 cm table with two 5 cm columns and one row, A1
        /// and B1. Fonts and colors go through document.GetFont and GetColor, which return the
        /// document-level definitions the writers refer to.
        /// </summary>
        internal static Document Sample()
        {
            var document = new Document { Name = "Report & Notes" };
            var page = new Page(new PageSettings(21, 29.7, UnitType.Cm));
            document.AddPage(page);
            var title = new ParagraphText("Hello", document.GetFont(new Font("Arial", 12, FontStyle.Bold | FontStyle.Strikeout)), document.GetColor(Color.Red));
            page.AddParagraph(new Paragraph(title));

            var table = new Table { Width = new CmValue(10), Height = new CmValue(2) };
            table.Columns.Add(new CmValue(5));
            table.Columns.Add(new CmValue(5));
            var row = new TableRow();
            // Cells[0] and Cells[1] exist once the row is added, one for each column set above.
            table.AddRow(row);
            DefinedFont plain = document.GetFont(new Font("Arial", 10));
            row.Cells[0].Paragraphs.Add(new Paragraph(new ParagraphText("A1", plain, document.GetColor(Color.Black))));
            row.Cells[1].Paragraphs.Add(new Paragraph(new ParagraphText("B1", plain, document.GetColor(Color.Black))));
            var withTable = new Paragraph();
            withTable.Elements.Add(table);
            page.AddParagraph(withTable);
            return document;
        }

        [Fact]
        public void HtmlHasTitleStyledTextAndTableCells()
        {
            string html = new HtmlWriter(Sample()).Write();

            // The "&" in the name is escaped as "&amp;" in the HTML title, while the TXT output
            // keeps it as is.
            Assert.Contains("<title>Report &amp; Notes</title>", html);
            Assert.Contains("Hello", html);
            Assert.Matches("<td[^>]*>.*A1.*</td><td[^>]*>.*B1.*</td>", html);
        }

        [Fact]
        public void TxtHasNameTextAndBorderedTable()
        {
            string text = new TxtWriter(Sample()).Write();

            Assert.StartsWith("Report & Notes", text);
            Assert.Contains("Hello", text);
            Assert.Matches(@"\|\s*A1\s*\|\s*B1\s*\|", text);
        }

        [Fact]
        public void RtfHasPageSizeColorFontAndCells()
        {
            string rtf = new RtfWriter(Sample()).Write();

            Assert.StartsWith("{\\rtf", rtf);
            // 21 cm in twips is 21 / 2.54 × 1440 ≈ 11905.5, written as 11906.
            Assert.Contains("\\paperw11906", rtf);
            Assert.Contains("\\red255\\green0\\blue0", rtf);
            // \fs24 is 12 pt in half-points; \b0 and \strike0 switch bold and strikeout off again
            // right after the text.
            Assert.Contains("\\cf1\\f0\\b\\strike\\fs24 Hello\\b0\\strike0", rtf);
            Assert.Matches(@"A1.*\\cell.*B1.*\\cell.*\\row", rtf);
        }
    
        [Fact]
        public void OdtPackageHoldsStyledTextAndTheTableAfterIt()
        {
            // The random name has no extension; Save adds ".odt", which is why that suffix is
            // opened and deleted below.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            new OdtWriter(Sample()).Save(file);

            using (ZipArchive zip = ZipFile.OpenRead(file + ".odt"))
            {
                // An ODF package has to begin with the mimetype entry.
                Assert.Equal("mimetype", zip.Entries[0].FullName);
                string content = new StreamReader(zip.GetEntry("content.xml").Open()).ReadToEnd();
                // The generated text style Style1 carries the heading's bold weight, 12pt size and
                // red color.
                Assert.Matches("<style:style style:name=\"Style1\" style:family=\"text\"><style:text-properties fo:font-weight=\"bold\" fo:font-family=\"[^\"]+\" fo:font-size=\"12pt\" fo:color=\"#FF0000\"", content);
                Assert.Contains("<text:p><text:span text:style-name=\"Style1\">Hello</text:span></text:p>", content);
                // The table's paragraph is written as an empty text:p, the table, then another
                // empty text:p.
                Assert.Matches("<text:p /><table:table .*<table:table-column .*<table:table-column .*A1.*B1.*</table:table><text:p />", content);
            }
            File.Delete(file + ".odt");
        }
    }
}
