using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class FormattedTextTests
    {
        private static FormattedText RoundTrip(FormattedText text)
        {
            var writer = new StringWriter();
            using (var xml = new XmlTextWriter(writer))
            {
                text.SaveToXml(xml);
            }
            return FormattedText.LoadFromXml(XElement.Parse(writer.ToString()), false);
        }

        [Fact]
        public void FormattedTextSurvivesXml()
        {
            var text = new FormattedText();
            text.InsertText("Title\nHello world", 0);
            text.SetBold(6, 5);
            text.Paragraphs[0].Definition.ParagraphType = ParagraphType.Heading1;

            FormattedText copy = RoundTrip(text);

            Assert.Equal(text.Text, copy.Text);
            Assert.Equal(ParagraphType.Heading1, copy.Paragraphs[0].Definition.ParagraphType);
            Assert.Equal(ParagraphType.Text, copy.Paragraphs[1].Definition.ParagraphType);
            Assert.True(copy.GetParts(6, 5)[0].Style.Bold);
            Assert.False(copy.GetParts(12, 5)[0].Style?.Bold ?? false);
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

            float Height(int width)
            {
                var renderer = new TextRenderer(text, 96, 96f) { DrawBounds = new RectangleF(0, 0, width, 10000) };
                renderer.Calculate();
                return renderer.TextBounds.Height;
            }

            float wide = Height(5000);
            float narrow = Height(60);

            Assert.True(wide > 0);
            Assert.True(narrow > wide * 3, $"narrow {narrow}, wide {wide}");
        }
    }
}
