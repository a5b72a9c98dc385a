/*
 * Loads a custom graphic from XML, moves it to the origin, scales it, checks which element a point
 * hits, draws it into a bitmap, and saves and reloads it, comparing geometry at each step.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.CustomGraphics;
using Xunit;

namespace Tests.CoreModel
{
    /// <summary>
    /// A custom shape read from its "graphic" element, moved and fitted as the graphics editor's
    /// import does, drawn, and written back.
    /// </summary>
    public class GraphicTests
    {
        /// <summary>
        /// A rectangle and a line that share the bounds 10,20 to 50,40, plus a note that the
        /// graphic does not count among its elements but still writes back.
        /// </summary>
        private const string Shape =
            "<graphic version='2'><rectangle x='10' y='20' width='40' height='20' fill='#FF0000' line='#000000' line-width='1' />" +
            "<line points='10,20 50,40' fill='#FFFFFF' line='#0000FF' line-width='2' /><note text='kept' /></graphic>";

        [Fact]
        public void FittedGraphicDrawsAndSavesItsElements()
        {
            Graphic graphic = Graphic.Load(XElement.Parse(Shape));
            Assert.Equal(new Rectangle(10, 20, 40, 20), graphic.GetBounds());

            graphic.MoveTo(0, 0);
            // The 40 by 20 graphic is scaled by 2 to fit 80 by 80: the width reaches 80 and the
            // height stays in proportion at 40.
            graphic.FitTo(80, 80);
            Assert.Equal(new Rectangle(0, 0, 80, 40), graphic.MainBounds);
            Assert.IsType<RectangleElement>(graphic.GetElementAt(new PointF(60, 10)));
            // The point 40,20 lies on the line and also inside the rectangle; the line is the
            // element returned.
            Assert.IsType<LineElement>(graphic.GetElementAt(new PointF(40, 20)));
            Assert.Null(graphic.GetElementAt(new PointF(60, 60)));

            using (var bitmap = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                graphic.Draw(g, new GraphicDrawSettings(graphic) { Offset = new PointF(10, 10) });
                // With the 10,10 offset the fill spans 10 to 90 across and 10 to 50 down, so 80,15
                // is red and 80,70 stays white.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(80, 15).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(80, 70).ToArgb());
            }

            var text = new StringBuilder();
            using (XmlWriter xw = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                graphic.Save(xw, false);
            XElement saved = XElement.Parse(text.ToString());
            Assert.Equal("2", (string)saved.Attribute("version"));
            Assert.NotNull(saved.Element("note"));
            Graphic reloaded = Graphic.Load(saved);
            Assert.Equal(2, reloaded.Elements.Count);
            Assert.Equal(new Rectangle(0, 0, 80, 40), reloaded.GetBounds());
            // The line's end point is the fitted one, so the file holds the moved and scaled
            // geometry.
            Assert.Equal(new PointF(80, 40), ((LineElement)reloaded.Elements[1]).EndPoint);
        }
    }
}
