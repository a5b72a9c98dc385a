/*
 * Renders SVG icons through SvgIcon, AnyImage and SvgIconRenderer and checks single pixels. The
 * cases are a gradient fill, a CSS class style, a group transform, a uniform recolor, a disabled
 * grey look, aspect-ratio centering, program resources, and the command palette's mapping for
 * black.
 */
using System.Drawing;
using System.Text;
using ElleRen.Svg;
using Xunit;

namespace Tests.GraphicsTests
{
    /// <summary>
    /// SVG icons rendered to bitmaps the way the program draws them.
    /// </summary>
    public class SvgIconTests
    {
        /// <summary>
        /// On a 24 × 24 canvas: a band 8 high with a red-to-blue gradient runs left to right; the
        /// green circle at (12, 6) with radius 5 is moved by the group's translate to centre (12,
        /// 18), leaving y 8 to 13 empty.
        /// </summary>
        private const string Icon =
            "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24\" height=\"24\" viewBox=\"0 0 24 24\">" +
            "<defs><linearGradient id=\"g\" x1=\"0\" y1=\"0\" x2=\"1\" y2=\"0\"><stop offset=\"0\" stop-color=\"#ff0000\"/><stop offset=\"1\" stop-color=\"#0000ff\"/></linearGradient>" +
            "<style>.c{fill:#00ff00}</style></defs>" +
            "<rect x=\"0\" y=\"0\" width=\"24\" height=\"8\" fill=\"url(#g)\"/>" +
            "<g transform=\"translate(0,12)\"><circle class=\"c\" cx=\"12\" cy=\"6\" r=\"5\"/></g></svg>";

        private static AnyImage Load(string svg) => SvgIcon.FromBytes(Encoding.UTF8.GetBytes(svg));

        [Fact]
        public void RendersGradientClassStyleAndTransform()
        {
            // At 48 × 48 every coordinate doubles: (6, 8) and (41, 8) fall near the band's red and
            // blue ends, (24, 36) is the circle's centre, and (24, 20) maps to (12, 10) in the
            // empty gap.
            Bitmap bitmap = Load(Icon).GetBitmap(new Size(48, 48), 96);

            Assert.Equal(new Size(48, 48), bitmap.Size);
            Color left = bitmap.GetPixel(6, 8), right = bitmap.GetPixel(41, 8);
            Assert.True(left.R > 200 && left.B < 60, left.ToString());
            Assert.True(right.B > 200 && right.R < 60, right.ToString());
            Assert.Equal(Color.FromArgb(255, 0, 255, 0), bitmap.GetPixel(24, 36));
            Assert.Equal(0, bitmap.GetPixel(24, 20).A);
        }

        [Fact]
        public void UniformColorAndDisabledLookRecolourTheIcon()
        {
            AnyImage image = Load(Icon);
            image.SvgIcon.SetUniformColor(Color.Blue);
            Bitmap blue = image.GetBitmap(new Size(24, 24), 96);
            // (12, 18) is the circle's centre at 24 × 24, and SetUniformColor paints it pure blue.
            Assert.Equal(Color.FromArgb(255, 0, 0, 255), blue.GetPixel(12, 18));

            Bitmap disabled = SvgIconRenderer.GetInstance(1).Render(image.SvgIcon, new Size(24, 24), disabled: true);
            Color grey = disabled.GetPixel(12, 18);
            // The disabled rendering is expected as equal R, G and B with partial alpha.
            Assert.True(grey.R == grey.G && grey.G == grey.B && grey.A < 255, grey.ToString());
        }

        [Fact]
        public void WideIconKeepsItsRatioCentred()
        {
            // A 20 × 10 viewBox scaled into 40 × 40 becomes 40 × 20, centred vertically on y 10 to
            // 30, so (20, 5) is empty and (20, 20) is covered.
            Bitmap bitmap = Load("<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 20 10\"><rect width=\"20\" height=\"10\" fill=\"#000\"/></svg>")
                .GetBitmap(new Size(40, 40), 96);

            Assert.Equal(0, bitmap.GetPixel(20, 5).A);
            Assert.Equal(255, bitmap.GetPixel(20, 20).A);
        }
    
        [Fact]
        public void ProgramResourcesLoadAsIconsAndPictures()
        {
            AnyImage icon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Accept1);

            Assert.Equal(new Size(16, 16), icon.GetSize());
            Assert.NotNull(icon.GetBitmap(new Size(16, 16), 96));
            Assert.Equal(new Size(16, 16), ElleRen.Resources.Properties.Resources.Minus.Size);
        }
    
        [Fact]
        public void CommandPaletteDrawsBlackAsGraphite()
        {
            // The rect has no fill, and SVG's default fill is black, which is the colour the
            // palette replaces.
            AnyImage image = Load("<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 10 10\"><rect width=\"10\" height=\"10\"/></svg>");
            using (var bitmap = new Bitmap(20, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    image.DrawWithCommandPalette(g, new Rectangle(0, 0, 20, 20), 96, false);

                Assert.Equal(Color.FromArgb(255, 26, 40, 65), bitmap.GetPixel(10, 10));
            }
        }
    }
}
