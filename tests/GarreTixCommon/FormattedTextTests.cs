/*
 * Checks FormattedText in two ways. An XML round trip through SaveToXml and LoadFromXml must keep
 * the text, bold ranges, paragraph types and table cells, and a null element must load as null or
 * as empty text. TextRenderer must also lay the text out to the width of DrawBounds and draw ink
 * only inside the TextBounds it computes.
 */
using System.Drawing;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class FormattedTextTests
    {
        /// <summary>
        /// RoundTrip writes the text to a string and loads it back with false, the same flag that
        /// makes a null element load as null.
        /// </summary>
        private static FormattedText RoundTrip(FormattedText text)
        {
            var writer = new StringWriter();
            using (var xml = new XmlTextWriter(writer))
            {
                text.SaveToXml(xml);
            }
            // The using block has to end first: disposing the XmlTextWriter flushes the XML into
            // the StringWriter before ToString reads it.
            return FormattedText.LoadFromXml(XElement.Parse(writer.ToString()), false);
        }

        [Fact]
        public void FormattedTextSurvivesXml()
        {
            var text = new FormattedText();
            // "Title" and the newline take offsets 0 to 5, so SetBold(6, 5) covers exactly
            // "Hello", and offset 12 is where "world" starts.
            text.InsertText("Title\nHello world", 0);
            text.SetBold(6, 5);
            text.Paragraphs[0].Definition.ParagraphType = ParagraphType.Heading1;

            FormattedText copy = RoundTrip(text);

            Assert.Equal(text.Text, copy.Text);
            Assert.Equal(ParagraphType.Heading1, copy.Paragraphs[0].Definition.ParagraphType);
            Assert.Equal(ParagraphType.Text, copy.Paragraphs[1].Definition.ParagraphType);
            Assert.True(copy.GetParts(6, 5)[0].Style.Bold);
            // Unstyled parts may have a null Style, which the null check counts as not bold.
            Assert.False(copy.GetParts(12, 5)[0].Style?.Bold ?? false);
        }

        [Fact]
        public void TableCellsSurviveXml()
        {
            var table = new TableObject(2, 2, new SizeF(100, 40));
            // Only cell (1, 0) gets text; every other cell keeps a null Text, which the load must
            // preserve.
            table.GetCell(1, 0).Text = new FormattedText("B1");
            var text = new FormattedText("Before");
            text.AppendObject(table);

            FormattedText copy = RoundTrip(text);

            var loaded = (TableObject)copy.Paragraphs[0].Parts.First(x => x.InlineObject != null).InlineObject;
            Assert.Equal(2, loaded.ColumnCount);
            Assert.Equal(2, loaded.RowCount);
            Assert.Equal("B1", loaded.GetCell(1, 0).Text.Text);
            // Loading links the cell's text back to its owning cell, not just copying the string.
            Assert.Same(loaded.GetCell(1, 0), loaded.GetCell(1, 0).Text.Owner);
            Assert.Null(loaded.GetCell(0, 1).Text);
        }

        [Fact]
        public void MissingTextLoadsAsNullOrEmpty()
        {
            Assert.Null(FormattedText.LoadFromXml(null, false));
            Assert.Equal("", FormattedText.LoadFromXml(null, true).Text);
        }

        [Fact]
        public void TextWrapsToTheWidthItIsLaidOutIn()
        {
            var text = new FormattedText("one two three four five six seven eight nine ten eleven twelve");

            // The height of 10000 keeps the draw area from cutting the text off, so only the width
            // decides the wrapping.
            float Height(int width)
            {
                var renderer = new TextRenderer(text, 96, 96f) { DrawBounds = new RectangleF(0, 0, width, 10000) };
                renderer.Calculate();
                return renderer.TextBounds.Height;
            }

            float wide = Height(5000);
            float narrow = Height(60);

            Assert.True(wide > 0);
            // At 5000 pixels the twelve words fit on one line; at 60 most words need a line of
            // their own, hence more than three times the height.
            Assert.True(narrow > wide * 3, $"narrow {narrow}, wide {wide}");
        }

        [Fact]
        public void TextIsDrawnWhereItIsLaidOut()
        {
            var text = new FormattedText("Hello world");
            var renderer = new TextRenderer(text, 96, 96f) { DrawBounds = new RectangleF(0, 0, 300, 100) };
            // Draws on white, then counts pixels darker than brightness 0.5 inside and outside
            // TextBounds; all the ink must lie inside.
            using (var bitmap = new Bitmap(300, 100))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    renderer.Draw(g, new Rectangle(0, 0, 300, 100), false);
                }

                RectangleF textBounds = renderer.TextBounds;
                int inked = 0, outside = 0;
                for (int x = 0; x < 300; x++)
                    for (int y = 0; y < 100; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            if (textBounds.Contains(x, y)) inked++;
                            else outside++;
                        }
                // More than 20 dark pixels shows that the text was actually drawn.
                Assert.True(inked > 20, $"{inked} dark pixels in {textBounds}");
                Assert.Equal(0, outside);
            }
        }
    }
}
