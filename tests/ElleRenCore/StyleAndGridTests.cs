/*
 * Covers two settings types. An ItemStyle saved to XML and read back with FromXElement keeps its
 * border, background, name colour, cap size, shadow and alternate style.
 * GridSettings.ApplyOnlyForLocation moves a rectangle's position onto the grid or a nearby snap
 * line, or leaves it alone when snapping is disabled.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using Xunit;

namespace Tests.ElleRenCore
{
    public class StyleAndGridTests
    {
        [Fact]
        public void StyleWrittenToTheProjectFileIsReadBack()
        {
            ItemStyle style = new ItemStyle("Custom") { CapSize = 2, ShadowVisible = false };
            style.Border.BorderColor = Color.Red;
            style.Border.BorderWidth = 3;
            style.Background.SetColor(0, Color.Gold);
            style.NameStyle.Color = Color.Blue;
            style.AddAlternateStyle(new ItemStyle("Row") { RoundingModifier = 4 });

            StringBuilder text = new StringBuilder();
            using (XmlTextWriter xw = new XmlTextWriter(new StringWriter(text)))
                style.Save(xw);
            // The XML is read back under the name "Custom", the same name the style was saved
            // with.
            ItemStyle read = ItemStyle.FromXElement(XElement.Parse(text.ToString()), "Custom", true);

            // Colours are compared by ToArgb because Color equality also compares names, and a
            // colour read from a file need not be the named Color.Red.
            Assert.Equal(Color.Red.ToArgb(), read.Border.BorderColor.ToArgb());
            Assert.Equal(3, read.Border.BorderWidth);
            // The value set through Background.SetColor(0, …) is what BackgroundColor returns
            // after reading.
            Assert.Equal(Color.Gold.ToArgb(), read.BackgroundColor.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), read.NameStyle.Color.ToArgb());
            Assert.Equal(2, read.CapSize);
            Assert.False(read.ShadowVisible);
            Assert.Equal(4, read.GetAlternateStyle().RoundingModifier);
            // Renaming the read style throws InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => read.Name = "Other");
        }

        [Fact]
        public void MovedElementSnapsToTheGridAndToSnapLinesUnlessAltIsHeld()
        {
            // The grid step is 10, and one vertical snap line at x=103 targets rectangles' left
            // edges.
            GridSettings grid = new GridSettings(true, true, 10);
            grid.SnapLines.Add(new SnapLine { Orientation = SnapLineOrientation.Vertical, Position = 103, TargetAnchor = SnapAnchor.Left });

            // The left edge at 98 moves to the snap line at 103 and not to the grid value 100,
            // while y=22 rounds to the grid value 20. The size is unchanged.
            Assert.Equal(new RectangleF(103, 20, 50, 30), grid.ApplyOnlyForLocation(new RectangleF(98, 22, 50, 30)));
            // Far from the snap line, x=42 and y=22 both round to the grid, giving 40 and 20.
            Assert.Equal(new RectangleF(40, 20, 50, 30), grid.ApplyOnlyForLocation(new RectangleF(42, 22, 50, 30)));

            // With DisableAnySnapping set, the same input that snapped to 103,20 above comes back
            // unchanged.
            grid.DisableAnySnapping = true;
            Assert.Equal(new RectangleF(98, 22, 50, 30), grid.ApplyOnlyForLocation(new RectangleF(98, 22, 50, 30)));
        }
    }
}
